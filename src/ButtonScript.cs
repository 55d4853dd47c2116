/*
 * Handles a wrong chat choice. A click posts a sound and shows the sent-message image; one second
 * later it shows the reply image with a second sound, and three seconds later it reloads the
 * StartGame scene. Start hides the object named TrainIdle, which must exist and be active at that
 * point.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AK.Wwise;

public class ButtonScript : MonoBehaviour
{
    public AK.Wwise.Event MyEvent;
    public AK.Wwise.Event ReturnEvent;
    // テクスチャ
    public Sprite SendLineSource;
    public Sprite ReturnLineSource;
    GameObject trainIdle;

    Image line = null;

    void Start()
    {
        trainIdle = GameObject.Find("TrainIdle");
        trainIdle.SetActive(false);
    }

    public void OnClick()
    {
        //LINEのテクスチャ取得
        line = GameObject.Find("LineImage").GetComponent<Image>();
        //Event再生
        MyEvent.Post(gameObject);
        //テクスチャを送られた文章に
        line.sprite = SendLineSource;
        //1秒後にAnswer実行
        Invoke("Answer", 1.0f);
        //3秒後にWrong実行
        Invoke("Wrong", 3.0f);
    }

    void Answer()
    {
        //返信内容のLINEのテクスチャ変え
        line.sprite = ReturnLineSource;
        //ReturnEvent再生
        ReturnEvent.Post(gameObject);
    }

    void Wrong()
    {
        //バッドエンドに行く
        SceneManager.LoadScene("StartGame");
    }
}
