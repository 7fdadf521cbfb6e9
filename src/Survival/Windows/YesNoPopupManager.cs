/*
 * A popup that keeps only the data of its last Open; Yes and No both clear it, and Yes then runs
 * the saved OnYes.
 */
using Acme.Gui.Abstractions;
using System;
using UnityEngine;

namespace Survival.Windows {

    public class YesNoPopupManager : IWindow<YesNoPopupManager.Data> {

        public class Data {
            public string Uid;
            public Action OnYes;
        }

        private Data _data;

        public void Open(Data data) {
            _data = data;
            Debug.Log("Popup " + data.Uid + ": yes or no?");
        }

        public void Yes() {
            // Taken before clearing, so an OnYes that opens the popup again is not wiped; a second
            // Yes finds nothing to run.
            var data = _data;
            No();
            data?.OnYes?.Invoke();
        }

        public void No() {
            _data = null;
        }
    }
}
