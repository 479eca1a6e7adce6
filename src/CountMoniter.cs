using UnityEngine;
using UnityEngine.UI;

public class CountMoniter : MonoBehaviour
{
    [SerializeField] Sprite PuyoImage;  //認識したターゲット判定の画像
    [SerializeField] Sprite VoidImage;  //認識してないターゲットの画像
    VisibleTargetSet targetSet; //視認しやすいターゲットオブジェクトを、フィールド上にセットしている
    GameManager gameManager;
    Image[] targetImage;    //targetObjects配列にある各オブジェクトのImageコンポーネント格納用の配列
    int Count;  //索敵数カウント用
    // Start is called before the first frame update
    void Start()
    {
        gameManager = FindObjectOfType<GameManager>();
        targetSet = FindObjectOfType<VisibleTargetSet>();
        GameObject[] targetObjects = new GameObject[transform.childCount];  //枠状のターゲットオブジェクト格納用の配列
        targetImage = new Image[transform.childCount];  //緑の枠格納用の配列
        // Only the first Hide_Count children are set up. There must be at least that many
        // children, each with an Image.
        for (int i = 0; i < targetSet.Hide_Count; i++)
        {
            targetObjects[i] = transform.GetChild(i).gameObject;    //targetObjects[i]に、transform.GetChild(i)のgameObject取得
            targetImage[i] = targetObjects[i].GetComponent<Image>();    //targetImage[i]に、ターゲットオブジェクトのImage格納
            targetImage[i].color = Color.white; //ターゲットの色を白に
        }
        Count = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //呼び出されたらターゲット判定を行った際の処理をする
    public void application()
    {
        // Each call fills the next slot in order. Calls must not exceed Hide_Count, the number of
        // slots set up in Start.
        targetImage[Count].sprite = PuyoImage;  //Imageの部分を認識(☆スプライトの画像を変更)
        Count++;    //カウント数を増加
    }
}
