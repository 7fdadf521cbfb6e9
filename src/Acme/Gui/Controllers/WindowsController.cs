/*
 * Hands out an open signal for the one given window of the requested type; the window list is
 * fixed at construction.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Signals;
using System.Linq;

namespace Acme.Gui.Controllers {

    public class WindowsController {
        private readonly object[] _windows;

        public WindowsController(params object[] windows) {
            _windows = windows;
        }

        public OpenSignal<TWindow, TData> Window<TWindow, TData>() where TWindow : IWindow<TData> {
            // Single throws unless exactly one given window is a TWindow, so two windows of the
            // same type cannot share a controller.
            return new OpenSignal<TWindow, TData>(_windows.OfType<TWindow>().Single());
        }
    }
}
