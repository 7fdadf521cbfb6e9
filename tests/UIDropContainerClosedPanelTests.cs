/*
 * Builds a closed drop-container panel with two cells. Checks its title, its coloured lines and
 * its sprite, and that clicking only the shown buttons breaks it by axe alone.
 */
using Containers;
using Containers.Models;
using Survival.Views.UIPanels;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UIDropContainerClosedPanelTests {

    [Fact]
    public void ShowsCellsAndOnlyTheAxeBreaks() {
        var panel = new GameObject("Panel").AddComponent<UIDropContainerClosedPanel>();
        var storage = new Storage { Cells = new[] { new Cell { Count = 3 }, new Cell { Count = 1 } } };
        var sprite = new Sprite();
        var broken = "";
        panel.Set(storage);
        panel.Listen("Chest", sprite, () => broken += "video", () => broken += "axe");
        panel.Refresh(0, storage.Cells[0], "Wood", new Color(1, 0, 0));
        panel.Refresh(1, storage.Cells[1], "Stone", new Color(1, 1, 1));

        // Indexes follow creation order, which puts the title Text before the Text that holds the
        // cell lines.
        var texts = GameObject.FindObjectsOfType<Text>();
        Assert.Equal("Chest", texts[0].text);
        // Red (1,0,0) becomes 255, 0, 0 and so #FF0000; white becomes #FFFFFF.
        Assert.Equal("<color=#FF0000>Wood x3</color>\n<color=#FFFFFF>Stone x1</color>", texts[1].text);
        Assert.Same(sprite, GameObject.FindObjectsOfType<Image>()[0].sprite);
        foreach (var button in GameObject.FindObjectsOfType<UISimpleButton>())
            if (button.gameObject.activeSelf)
                button.onClick.Invoke();
        Assert.Equal("axe", broken);
    }
}
