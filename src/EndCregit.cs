/*
 * When an object tagged Player enters this trigger, it switches the BGM to the credits state,
 * swaps from the main camera to the end camera and hides the item UI. Start replaces any inspector
 * value of Ui with the object named ItemUI.
 */
using UnityEngine;
using UnityEngine.UI;
using AK.Wwise;

public class EndCregit : MonoBehaviour
{
    public GameObject EndCamera;
    public GameObject MainCamera;

    public AK.Wwise.Switch mySwitch;
    GameObject BGM;
    public GameObject Ui;

    Canvas canvas;

    // Start is called before the first frame update
    void Start()
    {
        //BGMオブジェクト取得
        BGM = GameObject.Find("BGM");

        //3DモデルのUnityUIを取得
        Ui = GameObject.Find("ItemUI");
    }

    void OnTriggerEnter(Collider other)
    {
        //もしクレジットエリアにプレイヤーが入ったら
        if (other.gameObject.CompareTag("Player"))
        {
            //クレジットのBGM再生
            mySwitch.SetValue(BGM);
            //EndView-Cameraに切り替える
            EndCamera.SetActive(true);
            //Player-ViewかラEndView-Cameraに切り替える
            MainCamera.SetActive(false);
            //3dモデルのUIを非表示に
            Ui.SetActive(false);

            Destroy(other);
        }
    }

}
