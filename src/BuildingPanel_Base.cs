/*
 * Hosts one shared panel that stacks the sub panels for the building currently selected.
 * CreateNew(building) stores the building, forces a full refresh and registers the panel with the
 * interface manager. RefreshPanel chooses sub panels by exact building type and the building's
 * class, race, slot and upgrade data, then links them and lays them out. OpenPanel assigns each
 * sub panel a TargetY (its bottom edge, with y growing upward) so the chosen panel shows in full
 * and the others are pushed clear of it.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuildingPanel_Base : InfoPanelBase
{
    protected BuildingBase nc;
    protected List<BuildingSubPanel_Base> panels;
    protected static BuildingPanel_Base myPanel;
    /// <summary>
    /// Index of the panel OpenPanel last opened. A value of -1 means none is open, so any panel can
    /// be opened next.
    /// </summary>
    protected int openPanelIndex;

    protected float maxHeight = 19f;//from top of the panel
    protected float minHeight = 19f;//from bottom of the panel
    /// <summary>
    /// Minimum gap kept between the tops of neighbouring panels. It also lowers the height cap for
    /// each panel by this amount per index.
    /// </summary>
    protected float seperation = 2f;

    /// <summary>
    /// When true, the next RefreshPanel destroys and rebuilds every sub panel and re-lays them out.
    /// </summary>
    bool fullRefresh = true;

    public List<BuildingSubPanel_Base> Panels { get { return panels; } }
    public BuildingBase Building { get { return nc; } }

    public BuildingPanel_Base()
    {

    }

    /// <summary>
    /// Creates the panel with no building and parks it at (-100,-100). It skips RefreshPanel, which
    /// needs nc to be set.
    /// </summary>
    public static BuildingPanel_Base CreateNew()
    {
        
        if (myPanel == null)
        {
            GameObject go = new GameObject("Building Panel ");

            BuildingPanel_Base bp = (BuildingPanel_Base)go.AddComponent(typeof(BuildingPanel_Base));
            bp.PopulatePanel();

            myPanel = bp;
        }
        myPanel.transform.localPosition = new Vector3(-100f, -100f, 0f);
        return myPanel;
    }

    /// <summary>
    /// Reuses the shared instance, points it at the new building and forces a full rebuild before
    /// moving it to (20,0,0).
    /// </summary>
    public static BuildingPanel_Base CreateNew(BuildingBase _building)
    {
        if (myPanel == null)
        {
            GameObject go = new GameObject("BuildingPanel " + _building.Name);

            BuildingPanel_Base bp = (BuildingPanel_Base)go.AddComponent(typeof(BuildingPanel_Base));
            bp.PopulatePanel();

            myPanel = bp;
        }

        myPanel.nc = _building;
        myPanel.fullRefresh = true;
        myPanel.RefreshPanel();

        KingdomManager.interfaceManager.BuildingPanel = myPanel;


        myPanel.transform.localPosition = new Vector3(20f, 0f, 0f);

        return myPanel;
    }

    protected override void PopulatePanel()
    {
        panels = new List<BuildingSubPanel_Base>();
    }

    /// <summary>
    /// Forces a full rebuild even when the building itself has not changed.
    /// </summary>
    public void FullRefresh()
    {
        fullRefresh = true;
        RefreshPanel();
    }

    public override void RefreshPanel()
    {
        base.RefreshPanel();

        // A full refresh destroys every sub panel component found under this object, not only
        // those in panels.
        if (fullRefresh)
        {
            //clear all sub panels
            BuildingSubPanel_Base[] allChildren = GetComponentsInChildren<BuildingSubPanel_Base>();
            for (int i = 0; i < allChildren.Length; i++)
            {
                allChildren[i].Destroy();
            }

            panels.Clear();
        }

        openPanelIndex = -1;

        //create sub panels
        BuildingSubPanel_Base b = BuildingPanel_Header.CreateNew(this);
        // Sub panel CreateNew methods return a shared instance (Bank's does), so this check stops
        // duplicates on a partial refresh where the list was not cleared.
        if (!panels.Contains(b))
            panels.Add(b);

        // Explorer guilds get the puzzles panel, and the slot check below excludes them from the
        // preps panel.
        if(nc.GetType() == typeof(ExplorerGuild) || nc.GetType() == typeof(ExplorerGuild_lvl2))
        {
            b = BuildingPanel_Puzzles.CreateNew(this);
            if (!panels.Contains(b))
                panels.Add(b);
        }

        if (nc.PossibleClassTypes.Count > 0)
        {
            b = BuildingPanel_Classes.CreateNew(this);
            if (!panels.Contains(b))
                panels.Add(b);
        }

        if (nc.RaceTypes.Count > 0)
        {
            b = BuildingPanel_Races.CreateNew(this);
            if (!panels.Contains(b))
                panels.Add(b);
        }

        if(nc.Slots.Count > 0 
            && (nc.GetType() != typeof(ExplorerGuild) && nc.GetType() != typeof(ExplorerGuild_lvl2)))
        {
            b = BuildingPanel_Preps.CreateNew(this);
            if (!panels.Contains(b))
                panels.Add(b);
        }
        if (nc.GetType() == typeof(Bazaar_lvl3))
        {
            b = BuildingPanel_Veto.CreateNew(this);
            if (!panels.Contains(b))
                panels.Add(b);
        }
        if (nc.GetType() == typeof(Taxidermist))
        {
            b = BuildingPanel_Trophies.CreateNew(this);
            if (!panels.Contains(b))
                panels.Add(b);
        }
        if(nc.GetType() == typeof(Bank_lvl3))
        {
            b = BuildingPanel_Bank.CreateNew(this);
            if (!panels.Contains(b))
                panels.Add(b);
        }
        if (nc.GetType() == typeof(GoatGlade_lvl1))
        {
            b = BuildingPanel_GoatQuests.CreateNew(this);
            if (!panels.Contains(b))
                panels.Add(b);
            // The gamble panel is added only once TripleQuest01 is in the completed quest list.
            if(KingdomManager.questManager.CompleteQuests.Contains(typeof(TripleQuest01)))
            {
                b = BuildingPanel_GoatGamble.CreateNew(this);
                if (!panels.Contains(b))
                    panels.Add(b);
            }
        }
        if (nc.GetType() == typeof(TownCrier))
        {
            b = BuildingPanel_DailyRun.CreateNew(this);
            if (!panels.Contains(b))
                panels.Add(b);
        }

        if (nc.CanUpgrade)
        {
            b = BuildingPanel_Upgrade.CreateNew(this);
            if (!panels.Contains(b))
                panels.Add(b);
        }


        //set sub panels next and previous links
        for (int i = 0; i < panels.Count; i++)
        {
            panels[i].PreviousPanel = null;
            panels[i].NextPanel = null;
        }

        // Index 0, the header, gets no links, and index 1 gets no previous link. Panels from index
        // 2 onward link to both neighbours.
        for (int i = 1; i < panels.Count; i++)
        {
            if (i > 1)
                panels[i].PreviousPanel = panels[i - 1];

            if (i < panels.Count - 1)
                panels[i].NextPanel = panels[i + 1];
        }

        minHeight = 2.5f;//idealy equal to header item height

        int itemZ = 0;
        for (int i = 0; i < panels.Count; i++)
        {
            if (!GetChildren.Contains(panels[i]))
            {
                AddChild(panels[i]);
            }
            panels[i].Visible = true;
            if (fullRefresh)
            {
                // On a full refresh, each panel starts its own height below the origin with
                // TargetY 0. Its z is offset by 0.4 per panel so no two panels share a depth.
                panels[i].transform.localPosition = new Vector3(-0.33333334f, -panels[i].Height, -itemZ * 0.4f);
                panels[i].TargetY = 0f;
                itemZ++;
            }
        }

        if (fullRefresh)
        {
            // Panels are opened from last to index 1 to stack them. With minHeight 2.5, separation
            // 2 and heights of 3, 5 and 4 for indexes 0, 1 and 2, the panels end with their
            // bottoms at 10.5, 6.5 and 2.5.
            for (int i = panels.Count - 1; i >= 1; i--)
                OpenPanel(panels[i]);
        }

        // The header skips any movement toward its TargetY and is placed there at once.
        panels[0].transform.localPosition = new Vector3(panels[0].transform.localPosition.x, panels[0].TargetY, panels[0].transform.localPosition.z);

        fullRefresh = false;
    }

    public virtual void OpenPanel (BuildingSubPanel_Base _panel)
    {
        // Reopening the panel that is already open does nothing.
        if (panels.Contains(_panel) && panels.IndexOf(_panel) != openPanelIndex)
        {
             //pushes down lower panels or pulls up above ones
            int index = panels.IndexOf(_panel);
            openPanelIndex = index;

            if (index == panels.Count - 1)
            {
                panels[index].TargetY = minHeight;
            }
            else
            {
                // The opened panel's bottom is set to the top of the panel below it. The last
                // panel instead rests on minHeight.
                panels[index].TargetY = panels[index + 1].TargetY + panels[index + 1].Height;
            }

            // The top is capped at maxHeight minus separation times the index. With maxHeight 19,
            // a panel of height 5 at index 1 can have its bottom no higher than 12.
            if (panels[index].TargetY > maxHeight - panels[index].Height - index * seperation)
                panels[index].TargetY = maxHeight - panels[index].Height - index * seperation;


            if (index != 0)
            {
                // Each panel above is raised until its top is at least separation above the top of
                // the panel below it.
                for (int i = index - 1; i >= 0; i--)
                {
                    if (panels[i].TargetY + panels[i].Height < panels[i + 1].TargetY + panels[i + 1].Height + seperation)
                    {
                        panels[i].TargetY = panels[i + 1].TargetY + panels[i + 1].Height - panels[i].Height + seperation;
                    }
                }
            }

            if (index != panels.Count - 1)
            {
                // The panel just below must keep its top at or under the opened panel's bottom.
                // Each panel further down must keep its top at least separation below the top of
                // the panel above it.
                for (int i = index + 1; i < panels.Count; i++)
                {
                    if (i == index + 1)
                    {
                        if (panels[i].TargetY + panels[i].Height > panels[i - 1].TargetY)
                        {
                            panels[i].TargetY = panels[i - 1].TargetY - panels[i].Height;
                        }
                    }
                    else
                        if (panels[i].TargetY + panels[i].Height > panels[i - 1].TargetY + panels[i - 1].Height - seperation)
                    {
                        panels[i].TargetY = panels[i - 1].TargetY + panels[i - 1].Height - panels[i].Height - seperation;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Finds and returns sub panel of given type.
    /// </summary>
    public T GetSubPanel<T>() where T : BuildingSubPanel_Base
    {
        for (int i = 0; i < panels.Count; i++)
        {
            // The type must match exactly, so a subclass of T is not returned.
            if (panels[i].GetType() == typeof(T))
            {
                return (T)panels[i];
            }
        }

        throw new UnityException("BuildingPanel does not have a SubPanel of type: " + typeof(T));
    }

    /// <summary>
    /// Removes and destroys every sub panel, then moves this object to world (-100,-100). The
    /// object itself is kept, so CreateNew can reuse it.
    /// </summary>
    public override void Destroy()
    {
        for (int i = 0; i < panels.Count; i ++)
        {
            RemoveChild(panels[i]);
            panels[i].Destroy();
        }
        panels.Clear();

        transform.position = new Vector3(-100f, -100f, 0f);
    }
}
