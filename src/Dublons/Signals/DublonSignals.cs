/*
 * Groups the three dublon signals. Add passes an amount and a placement. Both subtracts also pass
 * an on-enough callback and an other callback; the delayed one's on-enough callback takes an
 * Action. Firing a signal with no listeners does nothing.
 */
using Acme.Signals;
using System;

namespace Dublons.Signals {

    public class DublonSignals {

        public class Add : Signal<Action<int, string>> {
            public void Fire(int value, string placement) { Listeners?.Invoke(value, placement); }
        }

        public class Subtract<T> : Signal<Action<int, T, Action, string>> {
            public void Fire(int value, T onEnough, Action other, string placement) { Listeners?.Invoke(value, onEnough, other, placement); }
        }

        public readonly Add DublonAdd = new Add();
        public readonly Subtract<Action> DublonSubtract = new Subtract<Action>();
        public readonly Subtract<Action<Action>> DublonDelayedSubtract = new Subtract<Action<Action>>();
    }
}
