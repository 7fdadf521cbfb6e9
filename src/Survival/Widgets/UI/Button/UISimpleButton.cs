/*
 * Button whose Listen replaces every earlier click listener with a single action.
 */
using System;

namespace Survival.Widgets.UI.Button {

    public class UISimpleButton : UnityEngine.UI.Button {

        public void Listen(Action action) {
            onClick.RemoveAllListeners();
            onClick.AddListener(action.Invoke);
        }
    }
}
