// The start, in the place of Zenject and the scene: README.md lists the lines it reads.
using Acme.Gui.Controllers;
using Adrvertise;
using Containers;
using Containers.Models;
using Dublons;
using Dublons.Signals;
using LoadLevelManager.Signals;
using Survival.Controllers;
using Survival.Views.UIPanels;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

var signals = new DublonSignals();
var unloadLevel = new UnloadLevel();
var popup = new YesNoPopupManager();
// The first argument, if given, is the save file path; otherwise player.json in the working
// directory is used.
var playerManager = new PlayerManager(args.Length > 0 ? args[0] : "player.json");
// Initialize runs once, before any command is read; the popup and the bank are the only windows
// WindowsController can find.
new DublonsManager(signals, new DublonsManager.Transitions(new WindowsController(popup, new BankManager())), playerManager, unloadLevel, new AnalyticsRaft()).Initialize();
var panel = new GameObject("Panel").AddComponent<UIDropContainerClosedPanel>();
// Taken after the panel exists, since FindObjectsOfType finds only objects made so far, in
// creation order.
var buttons = GameObject.FindObjectsOfType<UISimpleButton>();
// Returns a callback that prints the text when it is invoked, not at once.
Action Say(string text) => () => Console.WriteLine(text);

for (string line; (line = Console.ReadLine()) != null;) {
    // An empty line gives no words, so no case matches; a missing or non-number argument throws
    // and ends the program.
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (w.FirstOrDefault()) {
        case "add": signals.DublonAdd.Fire(int.Parse(w[1]), w[2]); break;
        case "spend": signals.DublonSubtract.Fire(int.Parse(w[1]), Say("onEnough"), Say("onNotEnough"), w[2]); break;
        // The on-enough callback prints first, then calls the continuation at once.
        case "delayed": signals.DublonDelayedSubtract.Fire(int.Parse(w[1]), next => { Say("onEnough")(); next(); }, Say("onYes"), w[2]); break;
        case "yes": popup.Yes(); break;
        case "no": popup.No(); break;
        case "unload": unloadLevel.Fire(); break;
        case "balance": Console.WriteLine("Dublons: " + playerManager.GetPlayerJson().Dublon); break;
        case "open":
            // For "open Chest Wood:3 Stone:1", the cells are [Wood,3] and [Stone,1]: the name
            // comes first, then the count.
            var cells = w.Skip(2).Select(c => c.Split(':')).ToArray();
            var storage = new Storage { Cells = cells.Select(c => new Cell { Count = int.Parse(c[1]) }).ToArray() };
            panel.Set(storage);
            panel.Listen(w[1], new Sprite { name = "blank" }, Say("Broken by video"), Say("Broken by axe"));
            for (int i = 0; i < cells.Length; i++)
                panel.Refresh(i, storage.Cells[i], cells[i][0], new Color(1, 1, 1));
            // Skip(1) leaves out the panel, which is the first MonoBehaviour created.
            foreach (var part in GameObject.FindObjectsOfType<MonoBehaviour>().Skip(1))
                Console.WriteLine(part.gameObject.name + ": " + part switch { Text t => t.text, Image i => "sprite " + i.sprite.name,
                    UISimpleButton b => b.gameObject.activeSelf ? "shown" : "hidden", _ => "" });
            break;
        case "video":
        case "axe":
            // Index 0 is taken as the video button and index 1 as the axe.
            var button = buttons[w[0] == "video" ? 0 : 1];
            if (button.gameObject.activeSelf)
                button.onClick.Invoke();
            else
                Console.WriteLine("Hidden: it can't be clicked");
            break;
    }
}
