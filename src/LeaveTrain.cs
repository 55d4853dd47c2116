/*
 * At scene start, reads game progress from the ItemImage image. With a sprite set, it hides
 * WarpScene, enables MusicB and TrainDoor, sets MyState and toggles the animator after seven
 * seconds; otherwise it enables MusicA. The object destroys itself once its z position falls below
 * -600.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AK.Wwise;

public class LeaveTrain : MonoBehaviour
{
    Animator myAnimator;

    private float maxRange = -600;

    public GameObject MusicA;
    public GameObject MusicB;
    public AK.Wwise.State MyState;
    public GameObject TrainDoor;

    public GameObject WarpScene;

    // テクスチャ
    Image item = null;

    // Start is called before the first frame update
    void Start()
    {
        myAnimator = GetComponent<Animator>();

        //ゲーム進行の判定 
        item = GameObject.Find("ItemImage").GetComponent<Image>();
        // Unity converts the sprite to bool, which is true when one is assigned.
        if (item.sprite == true)
        {
            WarpScene.SetActive(false);

            Invoke("Leaved", 7.0f);
            //音響変化のためにオブジェクトを有効にする＝ステート切り替え
            MusicB.SetActive(true);

            TrainDoor.SetActive(true);
            //ステートの切り替え
            MyState.SetValue();
        }
        else
        {
            MusicA.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.z < maxRange)
        {
            Destroy(gameObject);
        }
    }


    void Leaved()
    {
        myAnimator.enabled = !myAnimator.enabled;
    }
}
