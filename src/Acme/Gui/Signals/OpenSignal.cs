/*
 * Wraps one window so that firing the signal with data opens that window.
 */
using Acme.Gui.Abstractions;

namespace Acme.Gui.Signals {

    public class OpenSignal<TWindow, TData> where TWindow : IWindow<TData> {
        private readonly TWindow _window;

        public OpenSignal(TWindow window) {
            _window = window;
        }

        public void Fire(TData data) {
            _window.Open(data);
        }
    }
}
