/*
 * A signal with no arguments; firing it with no listeners does nothing.
 */
using Acme.Signals;
using System;

namespace LoadLevelManager.Signals {

    public class UnloadLevel : Signal<Action> {
        public void Fire() { Listeners?.Invoke(); }
    }
}
