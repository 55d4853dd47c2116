/*
 * Handles the correct chat reply. A click posts a sound, shows the sent-message image, and sets
 * the BGM switch if LINE2 is active. One second later it shows the reply image, posts ReturnEvent,
 * reveals the correct marker and destroys LINE. After three seconds, again only if LINE2 is
 * active, it posts GoalEvent, restores the main camera, toggles the door animator, enables
 * GoalDoor and destroys PhoneDisplay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AK.Wwise;

public class ButtonAnswer : MonoBehaviour
{
    // Wwiseのイベント
    public AK.Wwise.Event MyEvent;
    public AK.Wwise.Event ReturnEvent;
    public AK.Wwise.Event GoalEvent;
    // ステート
    public AK.Wwise.Switch mySwitch;
    private GameObject BGM;
    public GameObject correct;
    // テクスチャ
    public Sprite SendLineSource;
    public Sprite CorrectLineSource;
    // 非表示LINEスレッド
    GameObject LINE;
    GameObject LINE2;
    //カメラ切り替え用
    public GameObject mainCamera;
    public GameObject PhoneDisplay;
    //扉アニメーション用
    public GameObject GoalDoor;
    Animator myAnimator;
    //LINEのテクスチャ取得用
    Image LineImage = null;

    void Start()
    {
        //BGM取得
        BGM = GameObject.Find("BGM");
    }

    /// <summary>
    /// Scene objects are found by name on each click, so they must be active now because Find
    /// ignores inactive ones; LINE2 is needed at once by PostSwitch.
    /// </summary>
    public void OnClick()
    {
        //LINEのテクスチャ取得
        LineImage = GameObject.Find("LineImage").GetComponent<Image>();
        //非表示スレッド取得
        LINE = GameObject.Find("LINE");
        LINE2 = GameObject.Find("LINE2");
        myAnimator = GameObject.Find("DoorV3").GetComponent<Animator>();

        //Wwise再生
        MyEvent.Post(gameObject);
        //テクスチャ変え
        LineImage.sprite = SendLineSource;

        //1秒後にAnswer実行
        Invoke("Answer", 1.0f);
        //3秒後にGoal実行
        Invoke("Goal", 3.0f);
        //ステートスイッチ
        PostSwitch();
    }

    void Answer()
    {
        LineImage.sprite = CorrectLineSource;
        ReturnEvent.Post(gameObject);

        correct.SetActive(true);

        Destroy(LINE);
    }

    void Goal()
    {
        if (LINE2.activeSelf == true)
        {
            mySwitch.SetValue(BGM);
            GoalEvent.Post(gameObject);
            mainCamera.SetActive(true);
            // Flipping enabled starts the door animation only if the animator was disabled
            // beforehand.
            myAnimator.enabled = !myAnimator.enabled;
            GoalDoor.SetActive(true);
            Destroy(PhoneDisplay);
        }
    }

    void PostSwitch()
    {
        if (LINE2.activeSelf == true)
        {
            mySwitch.SetValue(BGM);
        }
    }
}
