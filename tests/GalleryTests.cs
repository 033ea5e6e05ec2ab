/*
 * Checks the collection screen: sixty named cells under ZukanCanvas showing their enemy sprites,
 * black while unmet, and the detail view that a tapped unlocked cell opens in place of the list.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GalleryTests
{
    static Image EnemyImage(string cell)
    {
        return GameObject.Find(cell).transform.FindChild("EnemyImage").GetComponent<Image>();
    }

    [Fact]
    public void SixtyCellsWithTheirSpritesAndThoseNotYetMetBlack()
    {
        Play.ToMain();
        Transform list = GameObject.Find("ZukanCanvas").transform;
        Assert.All(Enumerable.Range(0, 60), i => Assert.Same(list, GameObject.Find(i.ToString()).transform.parent));
        Assert.Null(GameObject.Find("60"));
        Assert.Equal("enemy59", EnemyImage("59").sprite.name);
        Assert.Equal(Color.white, EnemyImage("0").color);
        // On a new game only cell 0 is lit, and cell 1 is still black.
        Assert.Equal(Color.black, EnemyImage("1").color);
    }

    [Fact]
    public void AnUnlockedCellOpensItsDetailAndTheNextTapClosesIt()
    {
        Play.ToMain();
        Database.enemyFlg = 2;
        // With enemyFlg at 2, a click on cell 3 leaves the list open, while cell 2 is within
        // reach.
        Play.Run("click 3");
        Assert.NotNull(GameObject.Find("ZukanCanvas"));

        Play.Run("click 2");
        Assert.Null(GameObject.Find("ZukanCanvas"));
        // The detail texts are filled one frame after the view opens.
        Engine.Frame();
        Assert.Equal(Database.enemyNames[2] + "の影", Play.Text("enemyName"));
        Assert.Equal("最大HP\n500万", Play.Text("enemyMaxHp"));
        Transform detail = GameObject.Find("EnemyDetailCanvas(Clone)").transform;
        Assert.Equal("enemy2", detail.FindChild("Rect/Frame/EnemyImage").GetComponent<Image>().sprite.name);

        Play.Run("tap");
        Assert.Null(GameObject.Find("EnemyDetailCanvas(Clone)"));
        Assert.NotNull(GameObject.Find("ZukanCanvas"));
    }
}
