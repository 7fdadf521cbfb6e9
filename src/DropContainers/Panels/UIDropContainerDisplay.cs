/*
 * Shows a storage's cells as coloured lines in one Text. Initialize must run first to size the
 * lines to the cell count; each Refresh then replaces one line and redraws them all.
 */
using Containers;
using Containers.Models;
using UnityEngine;
using UnityEngine.UI;

namespace DropContainers.Panels {

    public class UIDropContainerDisplay : MonoBehaviour {

        [SerializeField]
        private Text _text;
        private string[] _lines;

        public void Initialize(IStorage storage) {
            _lines = new string[storage.Cells.Length];
            _text.text = "";
        }

        public void Refresh(int number, Cell cell, string name, Color color) {
            _lines[number] = $"<color=#{(int)(color.r * 255):X2}{(int)(color.g * 255):X2}{(int)(color.b * 255):X2}>{name} x{cell.Count}</color>";
            // Lines that have not been refreshed yet are null and join as empty.
            _text.text = string.Join("\n", _lines);
        }
    }
}
