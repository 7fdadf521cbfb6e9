/*
 * Drives the dublon manager only through its signals, using the popup, bank, analytics and a
 * player file at a fresh temp path per test, then checks the logged lines and the saved balance.
 */
using Acme.Gui.Controllers;
using Adrvertise;
using Dublons;
using Dublons.Signals;
using LoadLevelManager.Signals;
using Survival.Controllers;
using Survival.Windows;
using System;
using System.IO;
using Xunit;

public class DublonsManagerTests {
    private readonly StringWriter _log = new StringWriter();
    private readonly string _path = Path.GetTempPath() + Guid.NewGuid();
    private readonly DublonSignals _signals = new DublonSignals();
    private readonly UnloadLevel _unloadLevel = new UnloadLevel();
    private readonly YesNoPopupManager _popup = new YesNoPopupManager();
    private readonly DublonsManager _manager;

    public DublonsManagerTests() {
        // Debug.Log writes to Console, so popup, bank and analytics lines all land in _log.
        Console.SetOut(_log);
        var transitions = new DublonsManager.Transitions(new WindowsController(_popup, new BankManager()));
        _manager = new DublonsManager(_signals, transitions, new PlayerManager(_path), _unloadLevel, new AnalyticsRaft());
    }

    private string Log => _log.ToString();
    /// <summary>
    /// A new PlayerManager rereads the file, so this checks what was written rather than the cached
    /// copy; when there is no file it gives 0.
    /// </summary>
    private int Saved => new PlayerManager(_path).GetPlayerJson().Dublon;

    private void Start(int dublons) {
        _manager.Initialize();
        _signals.DublonAdd.Fire(dublons, "chest");
    }

    [Fact]
    public void AddRaisesLogsAndSaves() {
        Start(30);
        Assert.Equal(30, Saved);
        Assert.Contains("dublon_add chest", Log);
    }

    [Fact]
    public void SpendWithEnoughDeductsAndSaves() {
        Start(30);
        var enough = false;
        _signals.DublonSubtract.Fire(20, () => enough = true, null, "shop");
        Assert.True(enough);
        Assert.Equal(10, Saved);
    }

    [Fact]
    public void SpendWithTooFewOffersTheBank() {
        Start(15);
        var notEnough = false;
        _signals.DublonSubtract.Fire(20, null, () => notEnough = true, "shop");
        Assert.True(notEnough);
        // NotEnoughDublons is the popup's Uid, which Open logs.
        Assert.Contains("Popup NotEnoughDublons", Log);
        _popup.No();
        // No has cleared the popup, so this Yes has nothing to run.
        _popup.Yes();
        Assert.DoesNotContain("Bank", Log);
        _signals.DublonSubtract.Fire(20, null, null, "shop");
        _popup.Yes();
        // The first Yes opens the bank; the second finds the popup cleared, so "Bank opened on
        // Money" appears once and Split gives 2 parts.
        _popup.Yes();
        Assert.Equal(2, Log.Split("Bank opened on Money").Length);
        Assert.Equal(15, Saved);
    }

    [Fact]
    public void DelayedSpendDeductsWhenContinuedAndReports20Once() {
        Start(40);
        Action next = null;
        _signals.DublonDelayedSubtract.Fire(10, c => next = c, null, "shop");
        Assert.Equal(40, Saved);
        _signals.DublonAdd.Fire(10, "chest");
        // The continuation is expected to deduct 10 from the balance of 50 it sees then, leaving
        // 40.
        next();
        Assert.Equal(40, Saved);
        for (int i = 0; i < 3; i++)
            _signals.DublonDelayedSubtract.Fire(10, c => c(), null, "shop");
        // The analytics total goes 10, then 20 on the second spend, which logs once; from then on
        // the total is no longer under 20, so no further log.
        Assert.Equal(2, Log.Split("player_spend_20_coins").Length);
        _signals.DublonDelayedSubtract.Fire(20, c => c(), null, "shop");
        Assert.Contains("Popup NotEnoughDublons", Log);
        // The spend of 20 is refused with 10 left, so 10 stays saved.
        Assert.Equal(10, Saved);
    }

    [Fact]
    public void RefusesNegativesAndSignalsOutsideTheLevel() {
        // Fired before Initialize; the final check of 0 expects it to have had no effect.
        _signals.DublonAdd.Fire(5, "chest");
        Start(0);
        _signals.DublonAdd.Fire(-5, "chest");
        _signals.DublonSubtract.Fire(-5, null, null, "shop");
        Assert.Contains("Add| The value must not be less than 0", Log);
        _unloadLevel.Fire();
        // After the unload this add is expected to change nothing.
        _signals.DublonAdd.Fire(5, "chest");
        Assert.Equal(0, Saved);
    }
}
