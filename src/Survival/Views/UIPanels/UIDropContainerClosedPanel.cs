/*
 * Panel for a closed drop container. It fills in the header and image, forwards storage and cell
 * updates to the inventory display, and wires the two break buttons to actions supplied by the
 * caller.
 */
using Acme.Gui.Abstractions;
using Containers;
using Containers.Models;
using DropContainers.Panels;
using Survival.Widgets.UI.Button;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIPanels {

    public class UIDropContainerClosedPanel : AbstractPanel {

        [SerializeField]
        private Text _header;
        [SerializeField]
        private UIDropContainerDisplay _inventory;
        [SerializeField]
        private UISimpleButton _onBreakVideo;
        [SerializeField]
        private UISimpleButton _onBreakAxe;
        [SerializeField]
        private Image _image;

        /// <summary>
        /// Binds the storage whose contents the inventory display shows; Refresh later updates
        /// cells through the same display.
        /// </summary>
        public void Set(IStorage storage) {
            _inventory.Initialize(storage);
        }

        public void Listen(string header, Sprite sprite, Action onBreak, Action onBreakAxe) {
            _header.text = header;
            _image.sprite = sprite;
            _onBreakVideo.Listen(onBreak);
            _onBreakAxe.Listen(onBreakAxe);
            //這邊判斷 開影片要做的事 -> 關掉按鈕
            _onBreakVideo.gameObject.SetActive(false);
            
        }

        public void SetVideoButtonVisible(bool visible)
        {
            _onBreakVideo.gameObject.SetActive(false);
        }

        /// <summary>
        /// Forwards all four values unchanged to the inventory display.
        /// </summary>
        public void Refresh(int number, Cell cell, string name, Color color) {
            _inventory.Refresh(number, cell, name, color);
        }
    }
}
