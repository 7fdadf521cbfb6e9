/*
 * Empty base class for UI panels; it adds nothing to MonoBehaviour.
 */
using UnityEngine;

namespace Acme.Gui.Abstractions {

    public abstract class AbstractPanel : MonoBehaviour { }
}
