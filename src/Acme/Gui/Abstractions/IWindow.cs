/*
 * A window that opens with a single data value of type TData.
 */
namespace Acme.Gui.Abstractions {

    public interface IWindow<TData> {
        void Open(TData data);
    }
}
