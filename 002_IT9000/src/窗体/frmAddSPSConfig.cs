using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace IT9000.窗体
{
    public partial class frmAddSPSConfig : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Main form; only its FlanguageList is read here, for captions and for message texts
        /// looked up by key.
        /// </summary>
        private IT9000 FIT9000 = null;
        /// <summary>
        /// Machine model whose device list and SPS group lists this dialog reads and changes in
        /// place. Nothing is changed until OK passes validation and SaveSPSConfig runs, so Cancel
        /// leaves the model as it was.
        /// </summary>
        private CMachineModelConfigInformation FrcMachineModelConfigInformation = null;
        /// <summary>
        /// Compared against the SPSTYPE members to pick the group kind. A value matching none of
        /// the three leaves the designer title and makes SaveSPSConfig add an empty tree node
        /// without saving any group.
        /// </summary>
        private byte FiSPSType = 0;
        /// <summary>
        /// Tree node the dialog was opened from. Level 0 holds the groups, Level 1 is a group node
        /// whose Text is its alias, and Level 2 is a member under a group; every method that needs
        /// the edited group's current alias derives it from this node in the same way.
        /// </summary>
        private TreeNode FSelectNode = null;
        /// <summary>
        /// True when creating a new group, false when editing the group FSelectNode points at. It
        /// switches the title, the list contents, the uniqueness rules and whether the old group is
        /// torn down before saving.
        /// </summary>
        private bool FbCreate = false;

        public frmAddSPSConfig(IT9000 frmMain, ref CMachineModelConfigInformation rcmm, byte iSPSType, TreeNode selectNode, bool bCreate)
        {
            InitializeComponent();

            FIT9000 = frmMain;
            FrcMachineModelConfigInformation = rcmm;
            FiSPSType = iSPSType;
            FSelectNode = selectNode;
            FbCreate = bCreate;

            // In edit mode the alias box is filled before anything else, because UpdateUILanguage
            // picks a Create or Edit title from whether the box is empty and the edit list
            // builders find the group to show by this text.
            if (!bCreate)
            {
                // A Level 0 node leaves the box empty, so editing from it gets the Create title
                // and no group's members are preselected by name.
                if (FSelectNode.Level == 0)
                    edtAlias.Text = "";
                else if (FSelectNode.Level == 1)
                    edtAlias.Text = FSelectNode.Text;
                else if (FSelectNode.Level == 2)
                    edtAlias.Text = FSelectNode.Parent.Text;
            }

            UpdateUILanguage();

            DisplayDeviceNameList();
        }

        /// <summary>
        /// Replaces the designer captions with texts from the main form's language table. The
        /// window title combines the group kind with whether the alias box is empty; for example a
        /// parallel group with an empty alias gets the CreateParallel text and one with an alias
        /// gets EditParallel.
        /// </summary>
        private void UpdateUILanguage()
        {
            // Without a language table the designer's English captions stay.
            if (FIT9000 == null || FIT9000.FlanguageList == null)
                return;

            // An exception from any lookup ends the block early, so captions after the failing key
            // keep their designer text; the empty catch lets the dialog open regardless.
            try
            {
                if (FiSPSType == (byte)SPSTYPE.SERISE)
                {
                    if (edtAlias.Text == "")
                        this.Text = FIT9000.FlanguageList["CreateSeries"];
                    else
                        this.Text = FIT9000.FlanguageList["EditSeries"];
                }
                else if (FiSPSType == (byte)SPSTYPE.PARALLEL)
                {
                    if (edtAlias.Text == "")
                        this.Text = FIT9000.FlanguageList["CreateParallel"];
                    else
                        this.Text = FIT9000.FlanguageList["EditParallel"];
                }
                else if (FiSPSType == (byte)SPSTYPE.SYNCHRONIZATION)
                {
                    if (edtAlias.Text == "")
                        this.Text = FIT9000.FlanguageList["CreateSynchronizatio"];
                    else
                        this.Text = FIT9000.FlanguageList["EditSynchronizatio"];
                }

                lblAlias.Text = FIT9000.FlanguageList["Alias"];
                grpDeviceList.Text = FIT9000.FlanguageList["DeviceList"];
                btnOK.Text = FIT9000.FlanguageList["OK"];
                btnCancel.Text = FIT9000.FlanguageList["Cancel"];
                ckxSelectAll.Text = FIT9000.FlanguageList["SelectAll"];
                ckxHardware.Text = FIT9000.FlanguageList["Hardware"];
            }
            catch
            {
                ;
            }
        }
        private bool isExistsDeviceAlias(string sDeviceAlias)
        {
            for (int i = 0; i < lstDeviceList.Items.Count; i++)
            {
                if (lstDeviceList.Items[i].ToString() == sDeviceAlias)
                    return true;
            }

            return false;
        }

        private bool isSeriesParallel(string sSyncAlias)
        {
            foreach (CSynchronizationInformation sis in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
            {
                if (String.Equals(sis.sAliasName, sSyncAlias))
                {
                    return sis.bSOrP;
                }
            }

            return false;
        }

        private bool isSeriesContainSyncDevice(string sSeries)
        {
            return false;
        }

        private bool isParallelContainSyncDevice(string sParallel)
        {
            return false;
        }

        /// <summary>
        /// Returns true only when every item is checked, stopping at the first unchecked one. An
        /// empty list also yields true because the loop never runs, so the Select All box shows
        /// checked when no devices are listed.
        /// </summary>
        private bool IsSelectAllItem(CheckedListBox lst)
        {
            bool bSelectAll = true;
            for (int i = 0; i < lst.Items.Count; i++)
            {
                if (lst.GetItemChecked(i) == false)
                {
                    bSelectAll = false;
                    break;
                }
            }

            return bSelectAll;
        }

        /// <summary>
        /// Checks the alias box against every other machine model in the global list. A device
        /// counts by its composite name sAliasName + "@" + sChannelNumber (alias DevA on channel 1
        /// gives DevA@1), while groups count by their plain alias. On the first clash it shows the
        /// uniqueness message itself and returns true, so the caller only has to stop.
        /// </summary>
        bool isExistsAliasOtherMachineModel()
        {
            foreach (CMachineModelConfigInformation rcmm in GlobalVariable.g_MachineModelConfigInformationList)
            {
                // Models are told apart by sMachineModel using ordinal, case-sensitive
                // String.Equals. The current model is checked separately in isValidSPSAlias, with
                // rules that depend on create or edit mode.
                if (!String.Equals(rcmm.sMachineModel, FrcMachineModelConfigInformation.sMachineModel))
                {
                    foreach (CDeviceBaseConfigInformation dbi in rcmm.lDeviceBaseInforamtionList)
                    {
                        string sAlias = dbi.sAliasName + "@" + dbi.sChannelNumber;
                        if (String.Equals(sAlias, edtAlias.Text))
                        {
                            MessageBox.Show(FIT9000.FlanguageList["Alias"] + " " + FIT9000.FlanguageList["MustUniqueness"]);
                            return true;
                        }
                    }

                    // Series, parallel and synchronization aliases share one namespace across
                    // models, so a clash with any of the three kinds is refused.
                    foreach (CSeriesInformation sis in rcmm.SPSConfigInformation.lSeriesList)
                    {
                        if (String.Equals(sis.sAliasName, edtAlias.Text))
                        {
                            MessageBox.Show(FIT9000.FlanguageList["Alias"] + " " + FIT9000.FlanguageList["MustUniqueness"]);
                            return true;
                        }
                    }

                    foreach (CParallelInformation pis in rcmm.SPSConfigInformation.lParallelList)
                    {
                        if (String.Equals(pis.sAliasName, edtAlias.Text))
                        {
                            MessageBox.Show(FIT9000.FlanguageList["Alias"] + " " + FIT9000.FlanguageList["MustUniqueness"]);
                            return true;
                        }
                    }

                    foreach (CSynchronizationInformation syncis in rcmm.SPSConfigInformation.lSynchronizationList)
                    {
                        if (String.Equals(syncis.sAliasName, edtAlias.Text))
                        {
                            MessageBox.Show(FIT9000.FlanguageList["Alias"] + " " + FIT9000.FlanguageList["MustUniqueness"]);
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Validation for OK, in order: non-empty, unique in the other models, then unique within
        /// this model. Each failing branch shows its own message and returns false at once, so a
        /// click produces at most one message.
        /// </summary>
        private bool isValidSPSAlias()
        {
            if (edtAlias.Text == "")
            {
                MessageBox.Show(FIT9000.FlanguageList["Alias"] + " " + FIT9000.FlanguageList["CannotEmpty"]);
                return false;
            }

            if (isExistsAliasOtherMachineModel())
                return false;

            // Create mode: the new alias may not equal any device composite name or the alias of
            // any existing group of any kind in this model.
            if (FbCreate)
            {
                foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                {
                    string sAlias = dbi.sAliasName + "@" + dbi.sChannelNumber;
                    if (String.Equals(sAlias, edtAlias.Text))
                    {
                        MessageBox.Show(FIT9000.FlanguageList["Alias"] + " " + FIT9000.FlanguageList["MustUniqueness"]);
                        return false;
                    }
                }

                foreach (CSeriesInformation sis in FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList)
                {
                    if (String.Equals(sis.sAliasName, edtAlias.Text))
                    {
                        MessageBox.Show(FIT9000.FlanguageList["Alias"] + " " + FIT9000.FlanguageList["MustUniqueness"]);
                        return false;
                    }
                }

                foreach (CParallelInformation pis in FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList)
                {
                    if (String.Equals(pis.sAliasName, edtAlias.Text))
                    {
                        MessageBox.Show(FIT9000.FlanguageList["Alias"] + " " + FIT9000.FlanguageList["MustUniqueness"]);
                        return false;
                    }
                }

                foreach (CSynchronizationInformation syncis in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
                {
                    if (String.Equals(syncis.sAliasName, edtAlias.Text))
                    {
                        MessageBox.Show(FIT9000.FlanguageList["Alias"] + " " + FIT9000.FlanguageList["MustUniqueness"]);
                        return false;
                    }
                }
            }
            else
            {
                // Edit mode: sNodeAlias is the edited group's current alias, taken from the
                // selected node the same way as in the constructor; a Level 0 node leaves it
                // empty.
                string sNodeAlias = "";
                if (FSelectNode.Level == 1)
                    sNodeAlias = FSelectNode.Text;
                else if (FSelectNode.Level == 2)
                    sNodeAlias = FSelectNode.Parent.Text;

                // A device composite name clashes even in edit mode, so a group can never take a
                // device's name.
                foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                {
                    string sAlias = dbi.sAliasName + "@" + dbi.sChannelNumber;
                    if (String.Equals(sAlias, edtAlias.Text))
                    {
                        MessageBox.Show(FIT9000.FlanguageList["Alias"] + " " + FIT9000.FlanguageList["MustUniqueness"]);
                        return false;
                    }
                }

                // A group of the same kind whose alias equals sNodeAlias is the group being
                // edited, so keeping its name passes; groups of the other kinds clash regardless.
                // Example: editing series S1, typing S1 passes, typing S2 fails when another
                // series S2 exists, and typing P1 fails when a parallel group P1 exists.
                foreach (CSeriesInformation sis in FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList)
                {
                    if (FiSPSType == (byte)SPSTYPE.SERISE)
                    {
                        if (String.Equals(sis.sAliasName, edtAlias.Text) && !String.Equals(sis.sAliasName, sNodeAlias))
                        {
                            MessageBox.Show(FIT9000.FlanguageList["Alias"] + " " + FIT9000.FlanguageList["MustUniqueness"]);
                            return false;
                        }
                    }
                    else
                    {
                        if (String.Equals(sis.sAliasName, edtAlias.Text))
                        {
                            MessageBox.Show(FIT9000.FlanguageList["Alias"] + " " + FIT9000.FlanguageList["MustUniqueness"]);
                            return false;
                        }
                    }
                }

                // Same rule as the series loop, with the exemption applying only when this dialog
                // edits a parallel group.
                foreach (CParallelInformation pis in FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList)
                {
                    if (FiSPSType == (byte)SPSTYPE.PARALLEL)
                    {
                        if (String.Equals(pis.sAliasName, edtAlias.Text) && !String.Equals(pis.sAliasName, sNodeAlias))
                        {
                            MessageBox.Show(FIT9000.FlanguageList["Alias"] + " " + FIT9000.FlanguageList["MustUniqueness"]);
                            return false;
                        }
                    }
                    else
                    {
                        if (String.Equals(pis.sAliasName, edtAlias.Text))
                        {
                            MessageBox.Show(FIT9000.FlanguageList["Alias"] + " " + FIT9000.FlanguageList["MustUniqueness"]);
                            return false;
                        }
                    }
                }

                // Same rule for synchronization groups; a series or parallel edit may not take a
                // synchronization group's name.
                foreach (CSynchronizationInformation syncis in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
                {
                    if (FiSPSType == (byte)SPSTYPE.SYNCHRONIZATION)
                    {
                        if (String.Equals(syncis.sAliasName, edtAlias.Text) && !String.Equals(syncis.sAliasName, sNodeAlias))
                        {
                            MessageBox.Show(FIT9000.FlanguageList["Alias"] + " " + FIT9000.FlanguageList["MustUniqueness"]);
                            return false;
                        }
                    }
                    else
                    {
                        if (String.Equals(syncis.sAliasName, edtAlias.Text))
                        {
                            MessageBox.Show(FIT9000.FlanguageList["Alias"] + " " + FIT9000.FlanguageList["MustUniqueness"]);
                            return false;
                        }
                    }
                }
            }

            // No check fired; btnOK_Click still requires at least two checked items before saving.
            return true;
        }

        /// <summary>
        /// Looks only at the direct children of node, comparing Text ordinally. The save methods
        /// call it on a freshly created group node, so it keeps the same name from being added
        /// twice during one save.
        /// </summary>
        private bool isExistsTreeNode(string sAlias, TreeNode node)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                TreeNode n = node.Nodes[i];
                if (String.Equals(n.Text, sAlias))
                    return true;
            }

            return false;
        }

        private bool isSelectedAliasFromList(string sAlias)
        {
            for (int i = 0; i < lstDeviceList.Items.Count; i++)
            {
                if (lstDeviceList.GetItemChecked(i))
                {
                    string sItem = lstDeviceList.Items[i].ToString();
                    if (String.Equals(sItem, sAlias))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Offers only devices that belong to no series, parallel or synchronization group, i.e.
        /// whose three back-reference names are all empty. Entries are shown as alias@channel so
        /// the save step can find the device again with FindDeviceByAlias.
        /// </summary>
        private void DisplayCreateSeriesParallelDeviceList()
        {
            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
            {
                if (dbi.sSeriesName == "" && dbi.sParallelName == "" && dbi.sSynchronizationName == "")
                {
                    lstDeviceList.Items.Add(dbi.sAliasName + "@" + dbi.sChannelNumber);
                }
            }
        }

        /// <summary>
        /// Builds the same free-device list as DisplayCreateSeriesParallelDeviceList; existing
        /// groups are not offered as members when creating.
        /// </summary>
        private void DisplayCreateSynchronizationDeviceList()
        {
            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
            {
                if (dbi.sSeriesName == "" && dbi.sParallelName == "" && dbi.sSynchronizationName == "")
                {
                    lstDeviceList.Items.Add(dbi.sAliasName + "@" + dbi.sChannelNumber);
                }
            }
        }

        /// <summary>
        /// A type whose byte value is below SYNCHRONIZATION takes the first branch, SYNCHRONIZATION
        /// and anything above take the second; both branches produce the same list.
        /// </summary>
        private void DisplayCreateDeviceList()
        {
            if (FiSPSType < (byte)SPSTYPE.SYNCHRONIZATION)
                DisplayCreateSeriesParallelDeviceList();
            else
                DisplayCreateSynchronizationDeviceList();
        }

        /// <summary>
        /// Edit list for a series: free devices unchecked, followed by every member of the series
        /// named in the alias box, checked. Members are added by their stored AliasName, so a
        /// device appears as alias@channel and a nested synchronization group by its own alias.
        /// </summary>
        private void DisplayEditSeriesDeviceList()
        {
            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
            {
                if (dbi.sSeriesName == "" && dbi.sParallelName == "" && dbi.sSynchronizationName == "")
                {
                    lstDeviceList.Items.Add(dbi.sAliasName + "@" + dbi.sChannelNumber);
                }
            }

            // Each member is ticked right after Add so the current membership shows. Unticking one
            // and pressing OK releases it, because the save step clears all old members before
            // rebuilding from the ticked items.
            foreach (CSeriesInformation sis in FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList)
            {
                if (String.Equals(sis.sAliasName, edtAlias.Text))
                {
                    foreach (CAliasInformation ai in sis.lAliasList)
                    {
                        int index = lstDeviceList.Items.Add(ai.AliasName);
                        lstDeviceList.SetItemChecked(index, true);
                    }
                }
            }
        }

        /// <summary>
        /// Same as the series edit list, reading the members of the parallel group named in the
        /// alias box.
        /// </summary>
        private void DisplayEditParallelDeviceList()
        {
            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
            {
                if (dbi.sSeriesName == "" && dbi.sParallelName == "" && dbi.sSynchronizationName == "")
                {
                    lstDeviceList.Items.Add(dbi.sAliasName + "@" + dbi.sChannelNumber);
                }
            }

            foreach (CParallelInformation pis in FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList)
            {
                if (String.Equals(pis.sAliasName, edtAlias.Text))
                {
                    foreach (CAliasInformation ai in pis.lAliasList)
                    {
                        int index = lstDeviceList.Items.Add(ai.AliasName);
                        lstDeviceList.SetItemChecked(index, true);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for a synchronization group; its members can be devices, series or parallel
        /// groups, listed by their stored aliases.
        /// </summary>
        private void DisplayEditSynchronizationDeviceList()
        {
            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
            {
                if (dbi.sSeriesName == "" && dbi.sParallelName == "" && dbi.sSynchronizationName == "")
                {
                    lstDeviceList.Items.Add(dbi.sAliasName + "@" + dbi.sChannelNumber);
                }
            }

            foreach (CSynchronizationInformation syncis in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
            {
                if (String.Equals(syncis.sAliasName, edtAlias.Text))
                {
                    foreach (CAliasInformation ai in syncis.lAliasList)
                    {
                        int index = lstDeviceList.Items.Add(ai.AliasName);
                        lstDeviceList.SetItemChecked(index, true);
                    }
                }
            }
        }

        /// <summary>
        /// A type matching none of the three leaves the list empty.
        /// </summary>
        private void DisplayEditDeviceList()
        {
            if (FiSPSType == (byte)SPSTYPE.SERISE)
                DisplayEditSeriesDeviceList();
            else if (FiSPSType == (byte)SPSTYPE.PARALLEL)
                DisplayEditParallelDeviceList();
            else if (FiSPSType == (byte)SPSTYPE.SYNCHRONIZATION)
                DisplayEditSynchronizationDeviceList();
        }

        /// <summary>
        /// Called once from the constructor; the list is not rebuilt while the dialog is open.
        /// </summary>
        private void DisplayDeviceNameList()
        {
            if (FbCreate)
                DisplayCreateDeviceList();
            else
                DisplayEditDeviceList();
        }

        /// <summary>
        /// A CheckBox toggles Checked before raising Click, so the new state is applied to every
        /// item: ticking checks all, unticking clears all.
        /// </summary>
        private void ckxSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstDeviceList.Items.Count; i++)
                lstDeviceList.SetItemChecked(i, ckxSelectAll.Checked);
        }

        /// <summary>
        /// Keeps the Select All box in step with the list by recomputing it from the checked states
        /// whenever the selection changes.
        /// </summary>
        private void lstDeviceList_SelectedValueChanged(object sender, EventArgs e)
        {
            ckxSelectAll.Checked = IsSelectAllItem(lstDeviceList);
        }

        /// <summary>
        /// Releases one device from every grouping: the first device whose composite name matches
        /// gets all three back-reference names cleared, not only the series name. Used for device
        /// members when a series is torn down before being rebuilt.
        /// </summary>
        private void ClearSerisesNameFromList(string sAlias)
        {
            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
            {
                string sDevice = dbi.sAliasName + "@" + dbi.sChannelNumber;
                if (String.Equals(sDevice, sAlias))
                {
                    dbi.sSeriesName = "";
                    dbi.sParallelName = "";
                    dbi.sSynchronizationName = "";
                    break;
                }
            }
        }

        /// <summary>
        /// For a synchronization group nested in a series as a type-3 member: clears its bSOrP flag
        /// and empties sSeriesName on each of its device members, leaving their synchronization
        /// name in place. Only the first group with this alias is changed.
        /// </summary>
        private void ClearSerisesNameFromSyncItem(string sSyncAlias)
        {
            foreach (CSynchronizationInformation syncis in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
            {
                if (String.Equals(syncis.sAliasName, sSyncAlias))
                {
                    syncis.bSOrP = false;
                    foreach (CAliasInformation ai in syncis.lAliasList)
                    {
                        if (ai.AliasType == 0)
                        {
                            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                            {
                                string sDevice = dbi.sAliasName + "@" + dbi.sChannelNumber;
                                if (String.Equals(sDevice, ai.AliasName))
                                {
                                    dbi.sSeriesName = "";
                                    break;
                                }
                            }
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Tears down the series named sAlias: each device member is released and each nested
        /// synchronization group is unlinked, then the series entry itself is removed. The backward
        /// loop breaks right after Remove, so only the first match goes and the list is not walked
        /// after it changes.
        /// </summary>
        private void RemoveSerisesItem(string sAlias)
        {
            for (int i = FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList.Count - 1; i >= 0; i--)
            {
                CSeriesInformation sis = FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList[i];
                if (String.Equals(sAlias, sis.sAliasName))
                {
                    foreach (CAliasInformation ai in sis.lAliasList)
                    {
                        if (ai.AliasType == 0)
                            ClearSerisesNameFromList(ai.AliasName);
                        else if (ai.AliasType == 3)
                            ClearSerisesNameFromSyncItem(ai.AliasName);
                    }

                    FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList.Remove(sis);
                    break;
                }
            }
        }

        /// <summary>
        /// Finds a device by the composite alias@channel text produced by the list builders and
        /// returns the first match, or null when the text names a group instead; the save methods
        /// use the null to tell groups from devices.
        /// </summary>
        private CDeviceBaseConfigInformation FindDeviceByAlias(string sAlias)
        {
            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
            {
                string sDevice = dbi.sAliasName + "@" + dbi.sChannelNumber;
                if (String.Equals(sDevice, sAlias))
                    return dbi;
            }

            return null;
        }

        /// <summary>
        /// Returns the first synchronization group with this alias, or null.
        /// </summary>
        private CSynchronizationInformation FindSyncByAlias(string sAlias)
        {
            foreach (CSynchronizationInformation syncis in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
            {
                if (String.Equals(syncis.sAliasName, sAlias))
                    return syncis;
            }

            return null;
        }

        /// <summary>
        /// Save-side mirror of ClearSerisesNameFromSyncItem: flags the nested synchronization group
        /// with bSOrP and writes the alias box text into sSeriesName of each of its device members.
        /// </summary>
        private void SetSerisesNameFromSyncItem(string sSyncAlias)
        {
            foreach (CSynchronizationInformation syncis in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
            {
                if (String.Equals(syncis.sAliasName, sSyncAlias))
                {
                    syncis.bSOrP = true;
                    foreach (CAliasInformation ai in syncis.lAliasList)
                    {
                        if (ai.AliasType == 0)
                        {
                            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                            {
                                string sDevice = dbi.sAliasName + "@" + dbi.sChannelNumber;
                                if (String.Equals(sDevice, ai.AliasName))
                                {
                                    dbi.sSeriesName = edtAlias.Text;
                                    break;
                                }
                            }
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// After a series is renamed, every type-1 member entry naming the old alias, in every
        /// synchronization group, takes the alias box text. It runs before the new series is built,
        /// so the lookup for the enclosing synchronization group succeeds under the new name.
        /// </summary>
        private void ReplaceSerisesAliasFromSync(string sSourceAalis)
        {
            foreach (CSynchronizationInformation syncis in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
            {
                foreach (CAliasInformation ai in syncis.lAliasList)
                {
                    if (ai.AliasType == 1 && ai.AliasName == sSourceAalis)
                    {
                        ai.AliasName = edtAlias.Text;
                    }
                }
            }
        }

        /// <summary>
        /// True when some synchronization group lists this series as a type-1 member.
        /// SaveSeriesConfig then sets bSync, so bSync ends up set both when the series contains a
        /// synchronization group and when one contains it.
        /// </summary>
        private bool isSyncFlagFromSerises(string sSerisesName)
        {
            foreach (CSynchronizationInformation syncis in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
            {
                foreach (CAliasInformation ai in syncis.lAliasList)
                { 
                    if (ai.AliasType == 1 && ai.AliasName == sSerisesName)
                        return true;
                }
            }

            return false;
        }

        private int GetSelectAliasCount()
        {
            int iCount = 0;
            for (int i = 0; i < lstDeviceList.Items.Count; i++)
            {
                if (lstDeviceList.GetItemChecked(i))
                {
                    iCount++;
                }
            }

            return iCount;
        }

        private void DeleteSPAliasFromSyncAliasList(string sAliasName)
        {
            foreach (CSynchronizationInformation syncis in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
            {
                bool bDel = false;
                foreach (CAliasInformation ai in syncis.lAliasList)
                {
                    if (String.Equals(sAliasName, ai.AliasName))
                    {
                        syncis.lAliasList.Remove(ai);
                        bDel = true;
                        break;
                    }
                }

                if (bDel)
                {
                    if (syncis.lAliasList.Count == 0)
                        FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList.Remove(syncis);
                    break;
                }
            }
        }

        /// <summary>
        /// Finds the synchronization group enclosing a series (iAliasType 1) or parallel group (2):
        /// the first group with bSOrP set that has a member of that type with this alias. Returns
        /// "" when there is none, and the save step writes that result into each device's
        /// sSynchronizationName.
        /// </summary>
        private string GetSyncAliasFromSyncListBySPAlias(string sSeriseAliasName, int iAliasType)
        {
            foreach (CSynchronizationInformation syncis in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
            {
                if (syncis.bSOrP)
                {
                    foreach (CAliasInformation ai in syncis.lAliasList)
                    {
                        if (ai.AliasType == iAliasType)
                        {
                            if (String.Equals(ai.AliasName, sSeriseAliasName))
                            {
                                return syncis.sAliasName;
                            }
                        }
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Saves a series from the checked items into spsNode, which SaveSPSConfig has just
        /// attached to the tree. Image index 2 marks series nodes; across this file 0 is a
        /// synchronization group, 1 parallel, 2 series and 3 a device.
        /// </summary>
        private void SaveSeriesConfig(TreeNode spsNode)
        {
            if (spsNode == null)
                return;

            spsNode.ImageIndex = 2;
            spsNode.SelectedImageIndex = 2;

            // The old alias is read from FSelectNode while it is still in the tree; SaveSPSConfig
            // removes that node only after this method returns.
            string sNodeAlias = "";
            if (FSelectNode.Level == 1)
                sNodeAlias = FSelectNode.Text;
            else if (FSelectNode.Level == 2)
                sNodeAlias = FSelectNode.Parent.Text;

            // Edit mode first dismantles the old series, so unticked members end up free, and
            // renames references to it, so the rebuilt series keeps its place in any enclosing
            // synchronization group even under a new alias.
            if (!FbCreate)
            {
                RemoveSerisesItem(sNodeAlias);
                ReplaceSerisesAliasFromSync(sNodeAlias);
            }

            // iModeType is 1 when the Hardware box is ticked and 0 otherwise; the same choice is
            // copied to each member device as iSeriesType.
            CSeriesInformation series = new CSeriesInformation(edtAlias.Text);
            if (ckxHardware.Checked)
                series.iModeType = 1;
            else
                series.iModeType = 0;

            // Added to the list before members are attached; the loop below fills lAliasList on
            // this same object.
            FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList.Add(series);

            // Looked up once with the new alias; every device joining the series inherits that
            // synchronization group name, or "" when the series sits in none.
            string sSyncAlias = GetSyncAliasFromSyncListBySPAlias(edtAlias.Text, 1);

            for (int i = 0; i < lstDeviceList.Items.Count; i++)
            {
                if (lstDeviceList.GetItemChecked(i))
                {
                    string sItemName = lstDeviceList.Items[i].ToString();

                    // Each checked text is tried first as a device composite name, then as a
                    // synchronization group alias; text matching neither is skipped.
                    CDeviceBaseConfigInformation dbi = FindDeviceByAlias(sItemName);
                    if (dbi != null)
                    {
                        dbi.sSeriesName = edtAlias.Text;
                        if (ckxHardware.Checked)
                            dbi.iSeriesType = 1;
                        else
                            dbi.iSeriesType = 0;
                        dbi.sSynchronizationName = sSyncAlias;

                        // Type 0 marks a device member; a synchronization group nested in a series
                        // or parallel group is type 3, and a synchronization group's series and
                        // parallel members are types 1 and 2.
                        CAliasInformation ai = new CAliasInformation(sItemName, 0);
                        series.lAliasList.Add(ai);

                        if (!isExistsTreeNode(sItemName, spsNode))
                        {
                            TreeNode newnode = spsNode.Nodes.Add(sItemName);
                            newnode.ImageIndex = 3;
                            newnode.SelectedImageIndex = 3;
                        }
                    }
                    else
                    {
                        // A checked synchronization group becomes a type-3 member, and
                        // SetSerisesNameFromSyncItem writes the series alias into that group's
                        // devices and flags the group.
                        CSynchronizationInformation sync = FindSyncByAlias(sItemName);
                        if (sync != null)
                        {
                            series.bSync = true;
                            CAliasInformation ai = new CAliasInformation(sItemName, 3);

                            series.lAliasList.Add(ai);

                            SetSerisesNameFromSyncItem(sItemName);

                            if (!isExistsTreeNode(sItemName, spsNode))
                            {
                                TreeNode newnode = spsNode.Nodes.Add(sItemName);
                                newnode.ImageIndex = 0;
                                newnode.SelectedImageIndex = 0;
                            }
                        }
                        else
                        {
                            ;
                        }
                    }
                }
                else
                { 
                }
            }

            // Gives every member an equal rate, rounded to 7 decimals by formatting and parsing
            // back with the current culture both ways. Example: 3 members give 1/3 = 0.333333333…,
            // stored as 0.3333333; 4 members give 0.25. An empty alias list is skipped, so 1.0 / 0
            // is never computed.
            if (series.lAliasList.Count > 0)
            {
                double d = 1.0 / series.lAliasList.Count;
                d = Convert.ToDouble(String.Format("{0:F7}", d));
                for (int i = 0; i < series.lAliasList.Count; i++)
                {
                    CAliasInformation ai = series.lAliasList[i];
                    ai.fPerRate = d;
                }
            }

            // Also flags the series when a synchronization group contains it.
            if (isSyncFlagFromSerises(series.sAliasName))
                series.bSync = true;
        }

        /// <summary>
        /// Same release as ClearSerisesNameFromList, used for parallel teardown; all three names
        /// are cleared.
        /// </summary>
        private void ClearParallelNameFromList(string sAlias)
        {
            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
            {
                string sDevice = dbi.sAliasName + "@" + dbi.sChannelNumber;
                if (String.Equals(sDevice, sAlias))
                {
                    dbi.sParallelName = "";
                    dbi.sSeriesName = "";
                    dbi.sSynchronizationName = "";
                    break;
                }
            }
        }

        /// <summary>
        /// Parallel counterpart of ClearSerisesNameFromSyncItem: clears bSOrP and only
        /// sParallelName on the nested group's devices.
        /// </summary>
        private void ClearParallelNameFromSyncItem(string sSyncAlias)
        {
            foreach (CSynchronizationInformation syncis in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
            {
                if (String.Equals(syncis.sAliasName, sSyncAlias))
                {
                    syncis.bSOrP = false;
                    foreach (CAliasInformation ai in syncis.lAliasList)
                    {
                        if (ai.AliasType == 0)
                        {
                            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                            {
                                string sDevice = dbi.sAliasName + "@" + dbi.sChannelNumber;
                                if (String.Equals(sDevice, ai.AliasName))
                                {
                                    dbi.sParallelName = "";
                                    break;
                                }
                            }
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Parallel counterpart of RemoveSerisesItem, with the same backward search, first-match
        /// removal and handling of type 0 and type 3 members.
        /// </summary>
        private void RemoveParallelItem(string sAlias)
        {
            for (int i = FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList.Count - 1; i >= 0; i--)
            {
                CParallelInformation pis = FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList[i];
                if (String.Equals(sAlias, pis.sAliasName))
                {
                    foreach (CAliasInformation ai in pis.lAliasList)
                    {
                        if (ai.AliasType == 0)
                            ClearParallelNameFromList(ai.AliasName);
                        else if (ai.AliasType == 3)
                            ClearParallelNameFromSyncItem(ai.AliasName);

                    }
                    FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList.Remove(pis);

                    break;
                }
            }
        }

        /// <summary>
        /// Renames type-2 references to the edited parallel group in every synchronization group,
        /// so the enclosing group is found under the new alias.
        /// </summary>
        private void ReplaceParallelAliasFromSync(string sSourceAalis)
        {
            foreach (CSynchronizationInformation syncis in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
            {
                foreach (CAliasInformation ai in syncis.lAliasList)
                {
                    if (ai.AliasType == 2 && ai.AliasName == sSourceAalis)
                    {
                        ai.AliasName = edtAlias.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Parallel counterpart of SetSerisesNameFromSyncItem; writes sParallelName instead of
        /// sSeriesName.
        /// </summary>
        private void SetParallelNameFromSyncItem(string sSyncAlias)
        {
            foreach (CSynchronizationInformation syncis in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
            {
                if (String.Equals(syncis.sAliasName, sSyncAlias))
                {
                    syncis.bSOrP = true;
                    foreach (CAliasInformation ai in syncis.lAliasList)
                    {
                        if (ai.AliasType == 0)
                        {
                            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                            {
                                string sDevice = dbi.sAliasName + "@" + dbi.sChannelNumber;
                                if (String.Equals(sDevice, ai.AliasName))
                                {
                                    dbi.sParallelName = edtAlias.Text;
                                    break;
                                }
                            }
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// True when a synchronization group lists this parallel group as a type-2 member.
        /// </summary>
        private bool isSyncFlagFromParallel(string sParallelName)
        {
            foreach (CSynchronizationInformation syncis in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
            {
                foreach (CAliasInformation ai in syncis.lAliasList)
                {
                    if (ai.AliasType == 2 && ai.AliasName == sParallelName)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same sequence as SaveSeriesConfig for a parallel group: image 1, teardown and rename in
        /// edit mode, rebuild from checked items, equal rates, sync flag. Devices receive
        /// sParallelName and iParallelType.
        /// </summary>
        private void SaveParallelConfig(TreeNode spsNode)
        {
            if (spsNode == null)
                return;

            spsNode.ImageIndex = 1;
            spsNode.SelectedImageIndex = 1;

            string sNodeAlias = "";
            if (FSelectNode.Level == 1)
                sNodeAlias = FSelectNode.Text;
            else if (FSelectNode.Level == 2)
                sNodeAlias = FSelectNode.Parent.Text;

            if (!FbCreate)
            {
                RemoveParallelItem(sNodeAlias);
                ReplaceParallelAliasFromSync(sNodeAlias);
            }

            CParallelInformation parallel = new CParallelInformation(edtAlias.Text);
            if (ckxHardware.Checked)
                parallel.iModeType = 1;
            else
                parallel.iModeType = 0;

            FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList.Add(parallel);

            // iAliasType 2 asks for the synchronization group that holds this parallel group.
            string sSyncAlias = GetSyncAliasFromSyncListBySPAlias(edtAlias.Text, 2);

            for (int i = 0; i < lstDeviceList.Items.Count; i++)
            {
                if (lstDeviceList.GetItemChecked(i))
                {
                    string sItemName = lstDeviceList.Items[i].ToString();
                    CDeviceBaseConfigInformation dbi = FindDeviceByAlias(sItemName);

                    if (dbi != null)
                    {
                        dbi.sParallelName = edtAlias.Text;
                        dbi.sSynchronizationName = sSyncAlias;
                        if (ckxHardware.Checked)
                            dbi.iParallelType = 1;
                        else
                            dbi.iParallelType = 0;

                        CAliasInformation ai = new CAliasInformation(sItemName, 0);
                        parallel.lAliasList.Add(ai);

                        if (!isExistsTreeNode(sItemName, spsNode))
                        {
                            TreeNode newnode = spsNode.Nodes.Add(sItemName);
                            newnode.ImageIndex = 3;
                            newnode.SelectedImageIndex = 3;
                        }
                    }
                    else
                    {
                        CSynchronizationInformation sync = FindSyncByAlias(sItemName);
                        if (sync != null)
                        {
                            parallel.bSync = true;
                            CAliasInformation ai = new CAliasInformation(sItemName, 3);

                            parallel.lAliasList.Add(ai);
                            SetParallelNameFromSyncItem(sItemName);

                            if (!isExistsTreeNode(sItemName, spsNode))
                            {
                                TreeNode newnode = spsNode.Nodes.Add(sItemName);
                                newnode.ImageIndex = 0;
                                newnode.SelectedImageIndex = 0;
                            }
                        }
                        else
                        {
                            ;
                        }
                    }
                }
                else
                { 
                }
            }

            // Same rate rule as for series; for example 2 members each get 0.5.
            if (parallel.lAliasList.Count > 0)
            {
                double d = 1.0 / parallel.lAliasList.Count;
                d = Convert.ToDouble(String.Format("{0:F7}", d));
                for (int i = 0; i < parallel.lAliasList.Count; i++)
                {
                    CAliasInformation ai = parallel.lAliasList[i];
                    ai.fPerRate = d;
                }
            }

            if (isSyncFlagFromParallel(parallel.sAliasName))
                parallel.bSync = true;
        }

        /// <summary>
        /// Releases one device from every grouping. During a synchronization edit the save loop
        /// writes the enclosing series or parallel name back for devices that stay checked.
        /// </summary>
        private void ClearSynchronizationNameFromList(string sAlias)
        {
            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
            {
                string sDevice = dbi.sAliasName + "@" + dbi.sChannelNumber;
                if (String.Equals(sDevice, sAlias))
                {
                    dbi.sSynchronizationName = "";
                    dbi.sParallelName = "";
                    dbi.sSeriesName = "";
                    break;
                }
            }
        }

        /// <summary>
        /// For a series that is a member of a synchronization group being torn down: clears bSync
        /// and the sSynchronizationName of its devices, keeping their series name.
        /// </summary>
        private void ClearSyncNameFromSerisesItem(string sSerisesName)
        {
            foreach (CSeriesInformation sis in FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList)
            {
                if (String.Equals(sis.sAliasName, sSerisesName))
                {
                    sis.bSync = false;
                    foreach (CAliasInformation ai in sis.lAliasList)
                    {
                        if (ai.AliasType == 0)
                        {
                            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                            {
                                string sDevice = dbi.sAliasName + "@" + dbi.sChannelNumber;
                                if (String.Equals(sDevice, ai.AliasName))
                                {
                                    dbi.sSynchronizationName = "";
                                    break;
                                }
                            }
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Parallel counterpart of ClearSyncNameFromSerisesItem.
        /// </summary>
        private void ClearSyncNameFromParallelItem(string sParallelName)
        {
            foreach (CParallelInformation pis in FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList)
            {
                if (String.Equals(pis.sAliasName, sParallelName))
                {
                    pis.bSync = false;
                    foreach (CAliasInformation ai in pis.lAliasList)
                    {
                        if (ai.AliasType == 0)
                        {
                            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                            {
                                string sDevice = dbi.sAliasName + "@" + dbi.sChannelNumber;
                                if (String.Equals(sDevice, ai.AliasName))
                                {
                                    dbi.sSynchronizationName = "";
                                    break;
                                }
                            }
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Tears down the synchronization group named sAlias, releasing members by type: 0 devices,
        /// 1 series, 2 parallel groups. Same backward search with a break straight after Remove.
        /// </summary>
        private void RemoveSynchronizationItem(string sAlias)
        {
            for (int i = FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList.Count - 1; i >= 0; i--)
            {
                CSynchronizationInformation syncis = FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList[i];
                if (String.Equals(sAlias, syncis.sAliasName))
                {
                    foreach (CAliasInformation ai in syncis.lAliasList)
                    {
                        if (ai.AliasType == 0)
                            ClearSynchronizationNameFromList(ai.AliasName);
                        else if (ai.AliasType == 1)
                            ClearSyncNameFromSerisesItem(ai.AliasName);
                        else if (ai.AliasType == 2)
                            ClearSyncNameFromParallelItem(ai.AliasName);
                    }
                    FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList.Remove(syncis);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the first series with this alias, or null; SaveSynchronizationConfig tries it
        /// once FindDeviceByAlias has failed.
        /// </summary>
        private CSeriesInformation FindSeriesByAlias(string sAlias)
        {
            foreach (CSeriesInformation sis in FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList)
            {
                if (String.Equals(sis.sAliasName, sAlias))
                    return sis;
            }

            return null;
        }

        /// <summary>
        /// Returns the first parallel group with this alias, or null; tried only when no device or
        /// series matched.
        /// </summary>
        private CParallelInformation FindParallelByAlias(string sAlias)
        {
            foreach (CParallelInformation pis in FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList)
            {
                if (String.Equals(pis.sAliasName, sAlias))
                    return pis;
            }

            return null;
        }

        /// <summary>
        /// Writes the alias box text into sSynchronizationName of each device in a member series
        /// and sets that series' bSync flag.
        /// </summary>
        private void SetSyncNameFromSerisesItem(string sSerisesAlias)
        {
            foreach (CSeriesInformation sis in FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList)
            {
                if (String.Equals(sis.sAliasName, sSerisesAlias))
                {
                    sis.bSync = true;
                    foreach (CAliasInformation ai in sis.lAliasList)
                    {
                        if (ai.AliasType == 0)
                        {
                            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                            {
                                string sDevice = dbi.sAliasName + "@" + dbi.sChannelNumber;
                                if (String.Equals(sDevice, ai.AliasName))
                                {
                                    dbi.sSynchronizationName = edtAlias.Text;
                                    break;
                                }
                            }
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Parallel counterpart of SetSyncNameFromSerisesItem.
        /// </summary>
        private void SetSyncNameFromParallelItem(string sParallelAlias)
        {
            foreach (CParallelInformation pis in FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList)
            {
                if (String.Equals(pis.sAliasName, sParallelAlias))
                {
                    pis.bSync = true;
                    foreach (CAliasInformation ai in pis.lAliasList)
                    {
                        if (ai.AliasType == 0)
                        {
                            foreach (CDeviceBaseConfigInformation dbi in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                            {
                                string sDevice = dbi.sAliasName + "@" + dbi.sChannelNumber;
                                if (String.Equals(sDevice, ai.AliasName))
                                {
                                    dbi.sSynchronizationName = edtAlias.Text;
                                    break;
                                }
                            }
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Renames type-3 references to the edited synchronization group inside every series, so
        /// GetSPAliasFromSPListBySyncAlias finds the enclosing group under the new alias.
        /// </summary>
        private void ReplaceSyncAliasFromSerises(string sSourceAalis)
        {
            foreach (CSeriesInformation sis in FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList)
            {
                foreach (CAliasInformation ai in sis.lAliasList)
                {
                    if (ai.AliasType == 3 && ai.AliasName == sSourceAalis)
                    {
                        ai.AliasName = edtAlias.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Same rename inside parallel groups.
        /// </summary>
        private void ReplaceSyncAliasFromParallel(string sSourceAalis)
        {
            foreach (CParallelInformation pis in FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList)
            {
                foreach (CAliasInformation ai in pis.lAliasList)
                {
                    if (ai.AliasType == 3 && ai.AliasName == sSourceAalis)
                    {
                        ai.AliasName = edtAlias.Text;
                    }
                }
            }
        }

        /// <summary>
        /// True when any series or parallel group lists this synchronization group as a type-3
        /// member.
        /// </summary>
        private bool isSerisesParallelFlagFromSync(string sSyncName)
        {
            foreach (CSeriesInformation sis in FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList)
            {
                foreach (CAliasInformation ai in sis.lAliasList)
                {
                    if (ai.AliasType == 3 && ai.AliasName == sSyncName)
                        return true;
                }
            }

            foreach (CParallelInformation pis in FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList)
            {
                foreach (CAliasInformation ai in pis.lAliasList)
                {
                    if (ai.AliasType == 3 && ai.AliasName == sSyncName)
                        return true;
                }
            }

            return false;
        }

        private void DeleteSyncAliasFromSPAliasList(string sAliasName)
        {
            foreach (CSeriesInformation sis in FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList)
            {
                bool bDel = false;
                foreach (CAliasInformation ai in sis.lAliasList)
                {
                    if (String.Equals(sAliasName, ai.AliasName))
                    {
                        sis.lAliasList.Remove(ai);
                        bDel = true;
                        break;
                    }
                }

                if (bDel)
                {
                    if (sis.lAliasList.Count == 0)
                        FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList.Remove(sis);
                    return;
                }
                else
                {
                    break;
                }
            }

            foreach (CParallelInformation pis in FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList)
            {
                bool bDel = false;
                foreach (CAliasInformation ai in pis.lAliasList)
                {
                    if (String.Equals(sAliasName, ai.AliasName))
                    {
                        pis.lAliasList.Remove(ai);
                        bDel = true;
                        break;
                    }
                }

                if (bDel)
                {
                    if (pis.lAliasList.Count == 0)
                        FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList.Remove(pis);
                    return;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Finds the series or parallel group holding this synchronization group as a type-3
        /// member, looking only at groups with bSync set. Series are searched first; the kind found
        /// comes back through iAliasType (1 series, 2 parallel), which is left unchanged when "" is
        /// returned.
        /// </summary>
        private string GetSPAliasFromSPListBySyncAlias(string sSyncAliasName, ref int iAliasType)
        {
            foreach (CSeriesInformation sis in FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList)
            {
                if (sis.bSync)
                {
                    foreach (CAliasInformation ai in sis.lAliasList)
                    {
                        if (ai.AliasType == 3)
                        {
                            if (String.Equals(ai.AliasName, sSyncAliasName))
                            {
                                iAliasType = 1;
                                return sis.sAliasName;
                            }
                        }
                    }
                }
            }

            foreach (CParallelInformation pis in FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList)
            {
                if (pis.bSync)
                {
                    foreach (CAliasInformation ai in pis.lAliasList)
                    {
                        if (ai.AliasType == 3)
                        {
                            if (String.Equals(ai.AliasName, sSyncAliasName))
                            {
                                iAliasType = 2;
                                return pis.sAliasName;
                            }
                        }
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Saves a synchronization group under image 0. Its checked items may be devices, series or
        /// parallel groups, whereas series and parallel saves accept devices and synchronization
        /// groups.
        /// </summary>
        private void SaveSynchronizationConfig(TreeNode spsNode)
        {
            if (spsNode == null)
                return;

            spsNode.ImageIndex = 0;
            spsNode.SelectedImageIndex = 0;

            string sNodeAlias = "";
            if (FSelectNode.Level == 1)
                sNodeAlias = FSelectNode.Text;
            else if (FSelectNode.Level == 2)
                sNodeAlias = FSelectNode.Parent.Text;

            // Edit mode releases the old members, then renames the old alias in both series and
            // parallel member lists before the lookup below.
            if (!FbCreate)
            {
                RemoveSynchronizationItem(sNodeAlias);
                ReplaceSyncAliasFromSerises(sNodeAlias);
                ReplaceSyncAliasFromParallel(sNodeAlias);
            }

            CSynchronizationInformation sync = new CSynchronizationInformation(edtAlias.Text);
            if (ckxHardware.Checked)
                sync.iModeType = 1;
            else
                sync.iModeType = 0;

            FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList.Add(sync);

            // Starting at 0 means that without an enclosing group neither sSeriesName nor
            // sParallelName is touched in the loop.
            int iAliasType = 0;
            string sSPAlias = GetSPAliasFromSPListBySyncAlias(edtAlias.Text, ref iAliasType);

            for (int i = 0; i < lstDeviceList.Items.Count; i++)
            {
                if (lstDeviceList.GetItemChecked(i))
                {
                    string sItemName = lstDeviceList.Items[i].ToString();
                    CDeviceBaseConfigInformation dbi = FindDeviceByAlias(sItemName);

                    if (dbi != null)
                    {
                        dbi.sSynchronizationName = edtAlias.Text;
                        if (ckxHardware.Checked)
                            dbi.iSynchronizationType = 1;
                        else
                            dbi.iSynchronizationType = 0;
                        // RemoveSynchronizationItem cleared all three names of old device members,
                        // so this restores the enclosing series or parallel name for devices that
                        // stay checked.
                        if (iAliasType == 1)
                            dbi.sSeriesName = sSPAlias;
                        else if (iAliasType == 2)
                            dbi.sParallelName = sSPAlias;

                        CAliasInformation ai = new CAliasInformation(sItemName, 0);
                        sync.lAliasList.Add(ai);

                        if (!isExistsTreeNode(sItemName, spsNode))
                        {
                            TreeNode newnode = spsNode.Nodes.Add(sItemName);
                            newnode.ImageIndex = 3;
                            newnode.SelectedImageIndex = 3;
                        }
                    }
                    else
                    {
                        // Text that is not a device is tried as a series alias, then as a parallel
                        // alias; series are checked first.
                        CSeriesInformation serises = FindSeriesByAlias(sItemName);
                        if (serises != null)
                        {
                            sync.bSOrP = true;
                            CAliasInformation ai = new CAliasInformation(sItemName, 1);

                            sync.lAliasList.Add(ai);
                            SetSyncNameFromSerisesItem(sItemName);

                            if (!isExistsTreeNode(sItemName, spsNode))
                            {
                                TreeNode newnode = spsNode.Nodes.Add(sItemName);
                                newnode.ImageIndex = 2;
                                newnode.SelectedImageIndex = 2;
                            }
                        }
                        else
                        {
                            CParallelInformation parallel = FindParallelByAlias(sItemName);
                            if (parallel != null)
                            {
                                sync.bSOrP = true;
                                CAliasInformation ai = new CAliasInformation(sItemName, 2);

                                sync.lAliasList.Add(ai);
                                SetSyncNameFromParallelItem(sItemName);

                                if (!isExistsTreeNode(sItemName, spsNode))
                                {
                                    TreeNode newnode = spsNode.Nodes.Add(sItemName);
                                    newnode.ImageIndex = 1;
                                    newnode.SelectedImageIndex = 1;
                                }
                            }
                            else
                            {
                                ;
                            }
                        }
                    }
                }
                else
                { 
                }
            }

            // Also flags the group when a series or parallel group contains it.
            if (isSerisesParallelFlagFromSync(sync.sAliasName))
                sync.bSOrP = true;
        }

        /// <summary>
        /// Creates the group's tree node under the node that holds groups: FSelectNode itself at
        /// Level 0, its parent at Level 1, its grandparent at Level 2. Any deeper level leaves
        /// spsNode null, so nothing is saved.
        /// </summary>
        private void SaveSPSConfig()
        {
            TreeNode spsNode = null;
            if (FSelectNode.Level == 0)
            {
                spsNode = new TreeNode(edtAlias.Text);
                FSelectNode.Nodes.Add(spsNode);
            }
            else if (FSelectNode.Level == 1)
            {
                spsNode = new TreeNode(edtAlias.Text);
                FSelectNode.Parent.Nodes.Add(spsNode);
            }
            else if (FSelectNode.Level == 2)
            {
                spsNode = new TreeNode(edtAlias.Text);
                FSelectNode.Parent.Parent.Nodes.Add(spsNode);
            }

            if (spsNode == null)
                return;

            // The node is already attached here; each save method sets its image and adds member
            // child nodes to it.
            if (FiSPSType == (byte)SPSTYPE.SERISE)
                SaveSeriesConfig(spsNode);
            else if (FiSPSType == (byte)SPSTYPE.PARALLEL)
                SaveParallelConfig(spsNode);
            else if (FiSPSType == (byte)SPSTYPE.SYNCHRONIZATION)
                SaveSynchronizationConfig(spsNode);

            // In edit mode the old group node is removed last, after the save method has read the
            // old alias through it, so the tree shows only the rebuilt group. A Level 0 edit has
            // no old node to remove.
            if (!FbCreate)
            {
                if (FSelectNode.Level == 1)
                {
                    FSelectNode.Remove();
                }
                else if (FSelectNode.Level == 2)
                {
                    FSelectNode.Parent.Remove();
                }
            }
        }

        /// <summary>
        /// The dialog closes with OK only after validation passes, at least two items are checked
        /// and the save has run; otherwise it stays open after showing a message.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!isValidSPSAlias())
                return;

            // Zero or one checked item is refused before any model data changes.
            if (lstDeviceList.CheckedItems.Count <= 1)
            {
                MessageBox.Show(FIT9000.FlanguageList["SPSCountMaxOne"]);
            }
            else
            {
                SaveSPSConfig();

                // Setting DialogResult closes the modal dialog; Cancel needs no handler because
                // the designer gives its button DialogResult.Cancel.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Lets only letters, digits, underscore, Backspace and Enter through; any other typed key
        /// is marked handled so it never reaches the box. Char.IsLetterOrDigit accepts Unicode
        /// letters and digits, not only ASCII, and typing '@', the separator in device composite
        /// names, is refused along with spaces and punctuation.
        /// </summary>
        private void edtAlias_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == (char)Keys.Back || e.KeyChar == (char)Keys.Enter || e.KeyChar == '_')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
