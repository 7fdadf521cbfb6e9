using Acme.Gui.Abstractions;
using UnityEngine;

namespace Survival.Windows {

    // Buying is a billing service, which is not rebuilt: the bank only opens.
    public class BankManager : IWindow<string> {
        public void Open(string tab) {
            Debug.Log("Bank opened on " + tab);
        }
    }
}
