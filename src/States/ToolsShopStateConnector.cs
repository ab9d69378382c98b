/*
 * Builds the tool shop rows. AddTool instantiates a row under the parent, fills in its icon and
 * name, wires its button to onToolClick with that tool and sets its state, while ClearList removes
 * every row so the state can rebuild the list.
 */
using Common.GameUI;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Common;
using States;
using GameUI;
using Gameplay;
using Common.Managers.States.UI;
using Common.Managers.States;
using Common.Managers;

namespace States
{
    public class ToolsShopStateConnector : UIConnector
    {

        #region Connector Properties

        public GameObject toolItemPrefab;
        public GameObject toolItemParent;

        /// <summary>
        /// Read when a row is clicked, so it must be set before the first click.
        /// </summary>
        public Action<Tool> onToolClick;

        #endregion

        #region My Properties

        [HideInInspector] public List<ToolShopItem> toolShopItems;

        #endregion

        private void Awake()
        {
            toolShopItems = new List<ToolShopItem>();
        }

        public void AddTool(Tool tool, bool canBuy)
        {
            GameObject toolItem = Instantiate(toolItemPrefab, toolItemParent.transform, false);

            ToolShopItem toolShopItem = toolItem.GetComponent<ToolShopItem>();
            toolShopItem.tool = tool;

            toolShopItem.toolIcon.sprite    = tool.Icon;
            toolShopItem.toolName.text      = tool.ToolName;

            toolShopItem.button.onClick.AddListener(delegate { 
                onToolClick(tool);
            });

            // Owned takes priority; otherwise canBuy picks between CAN_BUY and LOCKED.
            ToolShopItem.State state = tool.IsUnlocked ? ToolShopItem.State.OWNED
                                    : canBuy ? ToolShopItem.State.CAN_BUY : ToolShopItem.State.LOCKED;

            toolShopItem.SetState(state);

            toolShopItems.Add(toolShopItem);
        }

        public void ClearList()
        {
            // DestroyImmediate lowers childCount at once; a deferred destroy would leave child 0
            // in place and the loop would not end.
            while(toolItemParent.transform.childCount > 0)
            {
                DestroyImmediate(toolItemParent.transform.GetChild(0).gameObject);
            }

            // A new list replaces the old one, dropping references to the destroyed rows.
            toolShopItems = new List<ToolShopItem>();
        }
    }
}
