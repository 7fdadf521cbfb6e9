/*
 * Keeps the player's dublon balance in step with add, subtract and delayed-subtract signals,
 * saving the player data and reporting to analytics after each change. The constructor subscribes
 * to those signals and to level unloading, and unloading removes every subscription. Initialize
 * loads the player record the handlers work on, so until it runs every handler returns without
 * effect. When a subtraction would leave the balance below zero, a yes/no popup offers to open the
 * bank.
 */
using Dublons.Signals;
using LoadLevelManager.Signals;
using Save.Models;
using Survival.Controllers;
using Survival.Windows;
using System;
using UnityEngine;
using Zenject;

namespace Dublons {

    public class DublonsManager : IInitializable {

        /// <summary>
        /// Holds the two windows this manager opens, both obtained from the windows controller once
        /// at construction.
        /// </summary>
        public class Transitions {
            public readonly Acme.Gui.Signals.OpenSignal<YesNoPopupManager, YesNoPopupManager.Data> YesNoPopup;
            public readonly Acme.Gui.Signals.OpenSignal<BankManager, string> Bank;

            public Transitions(Acme.Gui.Controllers.WindowsController window) {
                YesNoPopup = window.Window<YesNoPopupManager, YesNoPopupManager.Data>();
                Bank = window.Window<BankManager, string>();
            }
        }

        private readonly DublonSignals _signals;
        private readonly UnloadLevel _unloadLevel;
        private readonly Adrvertise.AnalyticsRaft _analyticsRaft;
        private readonly PlayerManager _playerManager;
        private readonly Transitions _transitions;
        /// <summary>
        /// Player record loaded in Initialize; it is null until then, so signals arriving earlier
        /// are dropped.
        /// </summary>
        private PlayerJson _player;

        public DublonsManager(DublonSignals signals, Transitions transitions, PlayerManager playerManager, UnloadLevel unloadLevel, Adrvertise.AnalyticsRaft analyticsRaft) {
            _signals = signals;
            _unloadLevel = unloadLevel;
            _analyticsRaft = analyticsRaft;
            _transitions = transitions;
            _playerManager = playerManager;

            // Handlers are live from construction, before Initialize, so they depend on the null
            // check of _player.
            _signals.DublonAdd.Listen(OnAddDublons);
            _signals.DublonSubtract.Listen(OnSubtractDublons);
            _signals.DublonDelayedSubtract.Listen(OnDelayedSubstractDublons);
            _unloadLevel.Listen(OnUnloadLevel);
        }

        public void Initialize() {
            _player = _playerManager.GetPlayerJson();
        }

        /// <summary>
        /// Removes all four subscriptions, including this one, so after a level unload this
        /// instance no longer reacts to any dublon signal.
        /// </summary>
        private void OnUnloadLevel() {
            _signals.DublonAdd.Unlisten(OnAddDublons);
            _signals.DublonSubtract.Unlisten(OnSubtractDublons);
            _signals.DublonDelayedSubtract.Unlisten(OnDelayedSubstractDublons);
            _unloadLevel.Unlisten(OnUnloadLevel);
        }

        /// <summary>
        /// Checks and deducts at once. Example: with a balance of 50 and a value of 80, delta is
        /// -30, so onNotEnough runs, the popup opens and the balance stays 50. With a value of 30
        /// the balance becomes 20, then onEnough runs, followed by analytics and save.
        /// </summary>
        private void OnSubtractDublons(int value, Action onEnough, Action onNotEnough, string placement) {
            Debug.Log("Dublons----DublonsManager.OnSubtractDublons()============>  "+onEnough);
            if (_player == null)
                return;
            Debug.Log("Dublons----DublonsManager.OnSubtractDublons()============>1111  " + onEnough);

            if (value < 0) {
                Debug.LogErrorFormat("[{0}] Subtract| The value must not be less than 0. value = {1}. placement = {2}", GetType(), value, placement);
                return;
            }
            Debug.Log("Dublons----DublonsManager.OnSubtractDublons()============>2222  " + onEnough);
            int delta = _player.Dublon - value;  //扣除之後的幣數 
            if (delta < 0) {
                if (onNotEnough != null)
                    onNotEnough();
                OpenYesNoPopup();
                return;
            }
            Debug.Log("Dublons----DublonsManager.OnSubtractDublons()============>3333  " + onEnough);

            _player.Dublon = delta;
            if (onEnough != null)
                onEnough();

            // A zero-cost subtraction still runs onEnough and saves, but sends no analytics event.
            if (value != 0)
                _analyticsRaft.OnDublonSubstract(placement);
            _playerManager.SaveData(null);
            Debug.Log("Dublons----DublonsManager.OnSubtractDublons()============>4444  " + onEnough);

        }

        /// <summary>
        /// Checks the balance now but hands the deduction to onEnough as a callback, so nothing is
        /// spent unless the caller invokes it. When the balance is short, only the popup opens,
        /// since there is no not-enough callback here.
        /// </summary>
        private void OnDelayedSubstractDublons(int value, Action<Action> onEnough, Action onYes, string placement)
        {
            Debug.Log("Dublons----DublonsManager.OnDelayedSubstractDublons()============>  " + onEnough);
            if (_player == null)
                return;
            Debug.Log("Dublons----DublonsManager.OnDelayedSubstractDublons()============>1111  " + onEnough);
            if (value < 0)
            {
                Debug.LogErrorFormat("[{0}] DelayedSubstract| The value must not be less than 0. value = {1}. placement = {2}", GetType(), value, placement);
                return;
            }
            Debug.Log("Dublons----DublonsManager.OnDelayedSubstractDublons()============>2222  " + onEnough);

            int delta = _player.Dublon - value;  //扣除之後的幣數 
            if (delta < 0)
            {
                OpenYesNoPopup();
                return;
            }
            Debug.Log("Dublons----DublonsManager.OnDelayedSubstractDublons()============>3333  " + onEnough);
            onEnough(() => 
            {
                if (onYes != null)
                    onYes();
                // onYes runs before the deduction, which re-reads the balance.
                _player.Dublon -= value;
                if (value != 0)
                    _analyticsRaft.OnDublonSubstract(placement);
                // Runs for every value, including zero, unlike the event just above.
                _analyticsRaft.PlayerSpend20Coins(value);
                _playerManager.SaveData(null);
            });
            Debug.Log("Dublons----DublonsManager.OnDelayedSubstractDublons()============>4444  " + onEnough);
        }

        /// <summary>
        /// Negative values are logged and ignored; a zero value still fires the add event and
        /// saves.
        /// </summary>
        private void OnAddDublons(int value, string placement) {
            if (_player == null)
                return;
            if (value < 0) {
                Debug.LogErrorFormat("[{0}] Add| The value must not be less than 0. value = {1}. placement = {2}", GetType(), value, placement);
                return;
            }

            _player.Dublon += value;    // 加幣的結果
            _analyticsRaft.OnDublonAdd(placement);
            _playerManager.SaveData(null);
        }

        /// <summary>
        /// Answering yes in the popup opens the bank window with "Money".
        /// </summary>
        private void OpenYesNoPopup() {
            _transitions.YesNoPopup.Fire(new YesNoPopupManager.Data { Uid = "NotEnoughDublons", OnYes = OpenBank });
        }

        private void OpenBank() {
            _transitions.Bank.Fire("Money");
        }
    }
}
