/*
 * Keeps a single persistent copy across scene loads: if more than one KeepObject exists at Awake,
 * this object destroys itself instead of persisting.
 */
using UnityEngine;


public class KeepUi : MonoBehaviour
{
    void Awake()
    {
        //KeepObjectクラスがアタッチされているオブジェクトを全て抽出し、配列に加える
        if (FindObjectsOfType<KeepObject>().Length > 1)
        {
            //自分自身を消す
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }
}
