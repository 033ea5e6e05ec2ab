/*
 * Fills a scroll view's content with 60 prefab cells, each showing the matching sprite from
 * Enemys, and blacks out enemies past the index in Database.enemyFlg.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollController : MonoBehaviour {
    //列挙データ
    [SerializeField]
    private RectTransform prefab;
    public Sprite[] Enemys;
    void Start () {
        int enemyFlg = Database.enemyFlg;
        // Enemys needs at least 60 entries, or indexing throws.
        for(int i = 0; i < 60; i++) {
            RectTransform cell = Instantiate(prefab);
            cell.SetParent(transform, false); //Cell の Transform の親を、 Scroll の Content の Transform にする
            cell.name = i.ToString();
            Image imageEnemy = cell.FindChild("EnemyImage").GetComponent<Image>();
            imageEnemy.sprite = Enemys[i];
            //現在表示する敵より高い敵はすべて黒塗りにする
            if(i > enemyFlg) {
                imageEnemy.color = Color.black;
            }
        }
    }
}
