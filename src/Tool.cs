using System;
using UnityEngine;
using Common.Managers;
using Gameplay;
using Mechanic;

/// <summary>
/// A tool of the tool shop. Its id is its place in UpgradesConfig.Tools counted from 1; it is
/// delivered and owned as a part is, under its key.
/// </summary>
[Serializable]
public class Tool
{
    [SerializeField]
    private string toolName;
    public string ToolName
    {
        get { return toolName; }
    }

    [SerializeField]
    private Sprite icon;
    public Sprite Icon
    {
        get { return icon; }
    }

    public Tool(string toolName, Sprite icon)
    {
        this.toolName = toolName;
        this.icon = icon;
    }

    private int id
    {
        get { return Array.IndexOf(GameConfig.upgradesConfig.Tools, this) + 1; }
    }

    public string Key
    {
        get { return "tool." + id; }
    }

    public int Price
    {
        get { return Manager.Get<ModelManager>().upgrades.ToolPrice(id, 0); }
    }

    /// <summary>
    /// Minutes.
    /// </summary>
    public int DeliveryTime
    {
        get { return Manager.Get<ModelManager>().upgrades.ToolDeliveryTime(id, 0); }
    }

    public int GetItNowPrice
    {
        get { return Manager.Get<ModelManager>().upgrades.ToolGetItNowPrice(id, 0); }
    }

    public bool IsUnlocked
    {
        get { return GlobalData.PartCount(Key) > 0; }
    }
}
