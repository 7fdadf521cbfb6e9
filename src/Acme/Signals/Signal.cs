/*
 * Keeps all listeners as one combined delegate for subclasses to invoke; a listener added twice
 * runs twice.
 */
using System;

namespace Acme.Signals {

    public abstract class Signal<T> where T : Delegate {
        protected T Listeners;

        public void Listen(T listener) { Listeners = (T)Delegate.Combine(Listeners, listener); }
        public void Unlisten(T listener) { Listeners = (T)Delegate.Remove(Listeners, listener); }
    }
}
