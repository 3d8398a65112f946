/*
 * Pairs a panel name with its GameObject, plus display flags and a position; the constructor sets
 * only the name and the object.
 */
using System;
using UnityEngine;

namespace Midelio
{
    [Serializable]
    public class Panel
    {
        public BFKPanelName Name;
        public GameObject PanelGO;

        public bool ShouldHideWhenShowingOtherPanel = false;
        public bool GlobalPosition = false;

        public Vector3 Position;

        public Panel(BFKPanelName name, GameObject panelGo)
        {
            Name = name;
            PanelGO = panelGo;
        }
    }
}
