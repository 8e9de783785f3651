/*
 * Shows the SPS grouping of a machine model as a three-level tree and lets the user add, edit and
 * delete groups. Root nodes for series, parallel and synchronization are created with translated
 * text. They are then filled from the shared config object's three lists: each group becomes a
 * child node, and each of its members becomes a grandchild. Every button first resolves the
 * selection to an SPSTYPE by climbing to its root node. A delete unlinks the group's members from
 * device records and other groups, then removes the group from both its list and the tree, and is
 * refused while another group still lists it as a member.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using DevComponents.DotNetBar;

namespace IT9000.窗体
{
    public partial class frmSPSDevice : DevComponents.DotNetBar.Office2007Form 
    {      
        /// <summary>
        /// Main window; supplies FlanguageList, whose translated strings are also the only way root
        /// nodes are identified.
        /// </summary>
        private IT9000 FIT9000 = null;
        /// <summary>
        /// Config object edited in place; it is passed by ref to frmAddSPSConfig, and the delete
        /// methods change its lists and device records directly.
        /// </summary>
        private CMachineModelConfigInformation FrcMachineModelConfigInformation = null;
        
        /// <summary>
        /// Order matters: UpdateUILanguage creates the root nodes, and DisplaySPSDeviceInformation
        /// then finds them by their translated text. The ref parameter is only read; the field
        /// keeps the reference received.
        /// </summary>
        public frmSPSDevice(IT9000 frmMain, ref CMachineModelConfigInformation rcmm)
        {
            InitializeComponent();
            FIT9000 = frmMain;
            FrcMachineModelConfigInformation = rcmm;
            UpdateUILanguage();

            DisplaySPSDeviceInformation(); 
        }

        /// <summary>
        /// Translates captions and creates the three root nodes. Root icons are index 2 for series,
        /// 1 for parallel and 0 for synchronization; member nodes reuse these indexes to show which
        /// kind of group they name.
        /// </summary>
        private void UpdateUILanguage()
        {
            if (FIT9000 == null || FIT9000.FlanguageList == null) return;
            // Any failed lookup ends the method silently, leaving later captions with their
            // designer text and later root nodes not added.
            try
            {
                this.Text = FIT9000.FlanguageList["SPSConfig"];
                btnAdd.Text = FIT9000.FlanguageList["Add"];
                btnEdit.Text = FIT9000.FlanguageList["Edit"];
                btnDelete.Text = FIT9000.FlanguageList["Delete"];
                btnOK.Text = FIT9000.FlanguageList["OK"];
                btnCancel.Text = FIT9000.FlanguageList["Cancel"];

                // Root captions double as identifiers: GetTreeNode and GetCurrentSelectSPSType
                // compare against these same strings.
                TreeNode tnItem = new TreeNode(FIT9000.FlanguageList["Series"]);
                tnItem.ImageIndex = 2;
                tnItem.SelectedImageIndex = 2;
                treeView1.Nodes.Add(tnItem);

                tnItem = new TreeNode(FIT9000.FlanguageList["Parallel"]);
                tnItem.ImageIndex = 1;
                tnItem.SelectedImageIndex = 1;
                treeView1.Nodes.Add(tnItem);

                tnItem = new TreeNode(FIT9000.FlanguageList["Synchronization"]);
                tnItem.ImageIndex = 0;
                tnItem.SelectedImageIndex = 0;
                treeView1.Nodes.Add(tnItem);

            }
            catch
            {

            }
        }

        /// <summary>
        /// Checks direct children only, by exact text. Because of this, a group name repeated in a
        /// config list adds one node, and only the first entry's members are shown.
        /// </summary>
        private bool IsExistsSPSNameFromTreeNode(TreeNode rootNode, string sSPSName)
        {
            foreach (TreeNode tn in rootNode.Nodes)
            {
                if (tn.Text == sSPSName) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the level-0 node whose text equals the given translated caption, or null if none
        /// matches; changing a root node's text breaks every such lookup.
        /// </summary>
        private TreeNode GetTreeNode(string sRootNodeName)
        {
            foreach (TreeNode tn in treeView1.Nodes)
            {
                if (tn.Level == 0)
                {
                    if (tn.Text == sRootNodeName) return tn;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds levels 1 and 2 from the three config lists. Group names become level-1 nodes, and
        /// each entry in a group's lAliasList becomes a level-2 node whose icon shows its kind.
        /// AliasType 0 is a device channel named alias@channel, 1 a series group, 2 a parallel
        /// group and 3 a synchronization group. Other AliasType values keep the tree's default
        /// image.
        /// </summary>
        private void DisplaySPSDeviceInformation()
        {
            // With no SPS section in the config, the root nodes stay empty.
            if (FrcMachineModelConfigInformation.SPSConfigInformation == null) return;
            try
            {
                TreeNode tnSeries = GetTreeNode(FIT9000.FlanguageList["Series"]);
                TreeNode tnParallel;
                TreeNode tnSync;
                
                foreach (var item in FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList)
	            {
                    // Groups with an empty name get no node, so they cannot be selected, edited or
                    // deleted from this form.
                    if (item.sAliasName != "")
                    {
                        // For duplicate group names in the list, only the first gets a node.
                        if (!IsExistsSPSNameFromTreeNode(tnSeries, item.sAliasName))
                        {
                            TreeNode tmpNode = tnSeries.Nodes.Add(item.sAliasName);
                            tmpNode.ImageIndex = 2;
                            tmpNode.SelectedImageIndex = 2;
                            foreach (var alias in item.lAliasList)
                            {
                                TreeNode tn = tmpNode.Nodes.Add(alias.AliasName);
                                // Only types 0 and 3 get an icon here: devices use index 3, and
                                // synchronization groups use index 0, the synchronization root
                                // icon.
                                if (alias.AliasType == 0)
                                {
                                    tn.ImageIndex = 3;
                                    tn.SelectedImageIndex = 3;
                                }
                                else if (alias.AliasType == 3)
                                {
                                    tn.ImageIndex = 0;
                                    tn.SelectedImageIndex = 0;
                                }
                            }
                        }
                    }
                    
	            }

                // Same layout as series, with the parallel root icon 1 on the group node.
                tnParallel = GetTreeNode(FIT9000.FlanguageList["Parallel"]);
                foreach (var item in FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList)
                {
                    if (item.sAliasName != "")
                    {
                        if (!IsExistsSPSNameFromTreeNode(tnParallel, item.sAliasName))
                        {
                            TreeNode tmpNode = tnParallel.Nodes.Add(item.sAliasName);
                            tmpNode.ImageIndex = 1;
                            tmpNode.SelectedImageIndex = 1;
                            foreach (var alias in item.lAliasList)
                            {
                                TreeNode tn = tmpNode.Nodes.Add(alias.AliasName);
                                if (alias.AliasType == 0)
                                {
                                    tn.ImageIndex = 3;
                                    tn.SelectedImageIndex = 3;
                                }
                                else if (alias.AliasType == 3)
                                {
                                    tn.ImageIndex = 0;
                                    tn.SelectedImageIndex = 0;
                                }
                            }
                        }
                    }
                }

                // Synchronization group nodes use icon 0, the synchronization root icon.
                tnSync = GetTreeNode(FIT9000.FlanguageList["Synchronization"]);
                foreach (var item in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
                {
                    if (item.sAliasName != "")
                    {
                        if (!IsExistsSPSNameFromTreeNode(tnSync, item.sAliasName))
                        {
                            TreeNode tmpNode = tnSync.Nodes.Add(item.sAliasName);
                            tmpNode.ImageIndex = 0;
                            tmpNode.SelectedImageIndex = 0;
                            foreach (var alias in item.lAliasList)
                            {
                                TreeNode tn = tmpNode.Nodes.Add(alias.AliasName);
                                // Synchronization members may be devices, series groups (type 1,
                                // series icon 2) or parallel groups (type 2, parallel icon 1).
                                if (alias.AliasType == 0)
                                {
                                    tn.ImageIndex = 3;
                                    tn.SelectedImageIndex = 3;
                                }
                                else if (alias.AliasType == 1)
                                {
                                    tn.ImageIndex = 2;
                                    tn.SelectedImageIndex = 2;
                                }
                                else if (alias.AliasType == 2)
                                {
                                    tn.ImageIndex = 1;
                                    tn.SelectedImageIndex = 1;
                                }                                
                            }
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                // Any failure, including a missing root node, is reported and leaves the tree
                // partly filled.
                MessageBox.Show("DisplaySPSDeviceInformation Error!\n" + Ex.Message);
            }
        }

        /// <summary>
        /// Maps the selection to its SPSTYPE by comparing the level-0 ancestor's text with the
        /// translated root captions, and hands the selected node back through selectNode even when
        /// the result is 0xff. Returns 0xff for no selection, an unknown root text, a node deeper
        /// than level 2, or an exception. Example: selecting device member 'P1@1' under group 'G1'
        /// under the Parallel root takes the Level 2 branch, climbs two parents and returns
        /// PARALLEL.
        /// </summary>
        private byte GetCurrentSelectSPSType(ref TreeNode selectNode)
        {
            try
            {
                selectNode = treeView1.SelectedNode;
                // 0xff is the shared "nothing usable" value that every button handler tests.
                if (selectNode == null) return 0xff;

                if (selectNode.Level == 0)
                {
                    if (selectNode.Text == FIT9000.FlanguageList["Series"]) return (byte)SPSTYPE.SERISE;
                    if (selectNode.Text == FIT9000.FlanguageList["Parallel"]) return (byte)SPSTYPE.PARALLEL;
                    if (selectNode.Text == FIT9000.FlanguageList["Synchronization"]) return (byte)SPSTYPE.SYNCHRONIZATION;
                }
                else if (selectNode.Level == 1)
                {
                    // Level 1 is a group node; its parent is the root.
                    TreeNode rn = selectNode.Parent;
                    if (rn.Text == FIT9000.FlanguageList["Series"]) return (byte)SPSTYPE.SERISE;
                    if (rn.Text == FIT9000.FlanguageList["Parallel"]) return (byte)SPSTYPE.PARALLEL;
                    if (rn.Text == FIT9000.FlanguageList["Synchronization"]) return (byte)SPSTYPE.SYNCHRONIZATION;
                }
                else if (selectNode.Level == 2)
                {
                    // Level 2 is a group member; two steps up reach the root.
                    TreeNode rn = selectNode.Parent.Parent;
                    if (rn.Text == FIT9000.FlanguageList["Series"]) return (byte)SPSTYPE.SERISE;
                    if (rn.Text == FIT9000.FlanguageList["Parallel"]) return (byte)SPSTYPE.PARALLEL;
                    if (rn.Text == FIT9000.FlanguageList["Synchronization"]) return (byte)SPSTYPE.SYNCHRONIZATION;
                }
                 
            }
            catch (Exception Ex)
            {
                // Errors are shown and execution falls through to 0xff, so the caller does
                // nothing.
                MessageBox.Show(Ex.Message);
            }
            return 0xff;
        }

        /// <summary>
        /// Opens frmAddSPSConfig with the last argument true for the resolved type, passing the
        /// selected node and the shared config by ref; any node, including a root, is accepted. The
        /// dialog result is not used here.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {            
            TreeNode tn = null;
            byte bSPSType = GetCurrentSelectSPSType(ref tn );
            if (bSPSType == 0xff || tn == null) return;

            frmAddSPSConfig frm = new frmAddSPSConfig(FIT9000, ref FrcMachineModelConfigInformation, bSPSType, tn, true);
            if (frm.ShowDialog() == DialogResult.OK)
            {
            }
            // ShowDialog does not dispose the form on close, so it is disposed here.
            frm.Dispose();
        }

        /// <summary>
        /// Walks the whole tree recursively and renames every node whose text equals the old alias,
        /// using a case-sensitive ordinal comparison. A renamed group is therefore updated both as
        /// its own level-1 node and wherever it appears as a member of another group. Example:
        /// renaming series 'A' to 'B' changes the node under the Series root and an 'A' member
        /// under a synchronization group.
        /// </summary>
        private void ReplaceNodeTextFromSPSAlias(TreeNodeCollection nodes, string sSourceAalis, string ReplaceAlias)
        {
            foreach (TreeNode tn in nodes)
            {
                if (string.Equals(tn.Text, sSourceAalis))
                {
                    tn.Text = ReplaceAlias;
                }
                if (tn.Nodes.Count > 0)
                {
                    ReplaceNodeTextFromSPSAlias(tn.Nodes, sSourceAalis, ReplaceAlias);
                }
            }
        }

        /// <summary>
        /// Edits a group: a root selection is ignored, and selecting a member edits its parent
        /// group.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            TreeNode tn = null;
            byte bSPSType = GetCurrentSelectSPSType(ref tn);
            if (bSPSType == 0xff || tn == null || tn.Level == 0 ) return;

            // The old name is captured before the dialog runs so the tree can be searched for it
            // afterwards.
            string sOldSPSAlias = "";
            if (tn.Level == 1) sOldSPSAlias = tn.Text;
            else if (tn.Level == 2) sOldSPSAlias = tn.Parent.Text;
            

            // Same dialog as in btnAdd_Click, with the last argument false.
            frmAddSPSConfig frm = new frmAddSPSConfig(FIT9000, ref FrcMachineModelConfigInformation, bSPSType, tn, false);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The new name is read from the dialog's edtAlias before Dispose below; the tree
                // is renamed only on OK.
                ReplaceNodeTextFromSPSAlias(treeView1.Nodes, sOldSPSAlias, frm.edtAlias.Text);
            }
            frm.Dispose();
        }

        /// <summary>
        /// Unlinks a series group before its removal. For a device member (type 0), sSeriesName is
        /// cleared on the first device record whose alias@channel matches. For a synchronization
        /// member (type 3), bSOrP is cleared on the first sync entry with that name, and
        /// sSeriesName is cleared on each of that sync group's device members. Other member types
        /// are left alone.
        /// </summary>
        private void RemoveSeriseAliasFromDeviceInformation(CSeriesInformation sf)
        {
            foreach (var alias in sf.lAliasList)
            {
                if (alias.AliasType == 0)
                {
                    foreach ( var device in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                    {
                        // Device members are stored as the device alias and channel joined by '@';
                        // for example, alias 'D1' with channel '2' matches 'D1@2'.
                        if (string.Equals((device.sAliasName + "@" +device.sChannelNumber), alias.AliasName))
                        {
                            device.sSeriesName = "";
                            // Only the first matching record is cleared.
                            break;
                        }
                    }
                }
                else if (alias.AliasType == 3)
                {
                    foreach ( var sync in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
                    {
                        if (string.Equals(sync.sAliasName, alias.AliasName))
                        {
                            sync.bSOrP = false;
                            foreach( var device in sync.lAliasList)
                            {
                                if (device.AliasType == 0)
                                {
                                    foreach (var deviceConfig in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                                    {
                                        if (string.Equals((deviceConfig.sAliasName + "@" + deviceConfig.sChannelNumber), device.AliasName))
                                        {
                                            deviceConfig.sSeriesName = "";
                                            break;
                                        }
                                    }
                                }
                            }
                            // Stops at the first sync group with that name.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true, after telling the user the alias is in use, when any synchronization group
        /// lists sAliasName as a member of any type; callers then cancel the delete.
        /// </summary>
        private bool isExistsSyncList(string sAliasName)
        {
            foreach (var sync in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
            {
                foreach (var alias in sync.lAliasList)
                {
                    if (string.Equals(sAliasName, alias.AliasName))
                    {
                        MessageBox.Show(FIT9000.FlanguageList["AliasIsUsed"]);
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Finds the first series entry with that name, unlinks it, then removes it. Returning
        /// right after Remove avoids iterating a changed list, and a name that is not found does
        /// nothing.
        /// </summary>
        private void DeleteSeriseAlias(string sAliasName)
        {
            for (int i = 0; i < FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList.Count ; i++ )
            {
                CSeriesInformation cs = FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList[i];
                if (string.Equals(cs.sAliasName , sAliasName))
                {
                    RemoveSeriseAliasFromDeviceInformation(cs);
                    FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList.Remove(cs);
                    return;
                }
            }
        }

             

        /// <summary>
        /// Same steps as RemoveSeriseAliasFromDeviceInformation, but clears sParallelName.
        /// </summary>
        private void RemoveParallelAliasFromDeviceInformation(CParallelInformation sf)
        {
            foreach (var alias in sf.lAliasList)
            {
                if (alias.AliasType == 0)
                {
                    foreach (var device in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                    {
                        if (string.Equals((device.sAliasName + "@" + device.sChannelNumber), alias.AliasName))
                        {
                            device.sParallelName = "";
                            break;
                        }
                    }
                }
                else if (alias.AliasType == 3)
                {
                    foreach (var sync in FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList)
                    {
                        if (string.Equals(sync.sAliasName, alias.AliasName))
                        {
                            // bSOrP is cleared on the sync group, as in the series version.
                            sync.bSOrP = false;
                            foreach (var device in sync.lAliasList)
                            {
                                if (device.AliasType == 0)
                                {
                                    foreach (var deviceConfig in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                                    {
                                        if (string.Equals((deviceConfig.sAliasName + "@" + deviceConfig.sChannelNumber), device.AliasName))
                                        {
                                            deviceConfig.sParallelName = "";
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parallel counterpart of DeleteSeriseAlias.
        /// </summary>
        private void DeleteParallelAlias(string sAliasName)
        {
            for (int i = 0; i < FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList.Count; i++)
            {
                CParallelInformation cs = FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList[i];
                if (string.Equals(cs.sAliasName, sAliasName))
                {
                    RemoveParallelAliasFromDeviceInformation(cs);
                    FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList.Remove(cs);
                    return;
                }
            }
        }

        /// <summary>
        /// Unlinks a synchronization group. Device members (type 0) lose sSynchronizationName. A
        /// member series (type 1) or parallel (type 2) group has bSync cleared, and each of its own
        /// device members loses sSynchronizationName. Only the first group or record with a
        /// matching name is changed.
        /// </summary>
        private void RemoveSyncAliasFromDeviceInformation(CSynchronizationInformation sf)
        {
            foreach (var alias in sf.lAliasList)
            {
                if (alias.AliasType == 0)
                {
                    foreach (var device in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                    {
                        if (string.Equals((device.sAliasName + "@" + device.sChannelNumber), alias.AliasName))
                        {
                            device.sSynchronizationName = "";
                            break;
                        }
                    }
                }
                else if (alias.AliasType == 1)
                {
                    foreach (var series in FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList)
                    {
                        if (string.Equals(series.sAliasName, alias.AliasName))
                        {
                            // bSync is cleared on the member series group; parallel members get
                            // the same treatment below.
                            series.bSync = false;
                            foreach (var sync in series.lAliasList)
                            {
                                if (sync.AliasType == 0)
                                {
                                    foreach (var device in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                                    {
                                        if (string.Equals((device.sAliasName + "@" + device.sChannelNumber), sync.AliasName))
                                        {
                                            device.sSynchronizationName = "";
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
                else if (alias.AliasType == 2)
                {
                    foreach (var parallel in FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList)
                    {
                        if (string.Equals(parallel.sAliasName, alias.AliasName))
                        {
                            parallel.bSync = false;
                            foreach (var sync in parallel.lAliasList)
                            {
                                if (sync.AliasType == 0)
                                {
                                    foreach (var device in FrcMachineModelConfigInformation.lDeviceBaseInforamtionList)
                                    {
                                        if (string.Equals((device.sAliasName + "@" + device.sChannelNumber), sync.AliasName))
                                        {
                                            device.sSynchronizationName = "";
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Blocks deleting a synchronization group while any series or parallel group lists it as a
        /// member; shows the in-use message and returns true on the first match.
        /// </summary>
        private bool isExistsSOrPList(string sAliasName)
        {
            foreach (var series in FrcMachineModelConfigInformation.SPSConfigInformation.lSeriesList)
            {
                foreach (var alias in series.lAliasList)
                {
                    if (string.Equals(sAliasName, alias.AliasName))
                    {
                        MessageBox.Show(FIT9000.FlanguageList["AliasIsUsed"]);
                        return true;
                    }
                }
            }

            foreach (var parallel in FrcMachineModelConfigInformation.SPSConfigInformation.lParallelList)
            {
                foreach (var alias in parallel.lAliasList)
                {
                    if (string.Equals(sAliasName, alias.AliasName))
                    {
                        MessageBox.Show(FIT9000.FlanguageList["AliasIsUsed"]);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Synchronization counterpart of DeleteSeriseAlias.
        /// </summary>
        private void DeleteSyncAlias(string sAliasName)
        {
            for (int i = 0; i < FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList.Count; i++)
            {
                CSynchronizationInformation cs = FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList[i];
                if (string.Equals(cs.sAliasName, sAliasName))
                {
                    RemoveSyncAliasFromDeviceInformation(cs);
                    FrcMachineModelConfigInformation.SPSConfigInformation.lSynchronizationList.Remove(cs);
                    return;
                }
            }
        }

        /// <summary>
        /// Deletes the whole group for the selection: a level-1 node is the group, a level-2 member
        /// stands for its parent group, and roots are ignored. Config data is updated first, then
        /// the node is removed from the tree; if the reference check fails, nothing changes.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            TreeNode tn = null;
            byte bSPSType = GetCurrentSelectSPSType(ref tn);
            if (bSPSType == 0xff || tn == null || tn.Level == 0 ) return;

            string sAliasName = "";
            if (tn.Level == 1) sAliasName = tn.Text;
            else if (tn.Level == 2) sAliasName = tn.Parent.Text;

            if (bSPSType == (byte)SPSTYPE.SERISE)
            {   
                // Series and parallel groups are checked against synchronization membership;
                // synchronization groups are checked against series and parallel membership below.
                if( !isExistsSyncList(sAliasName))
                {
                    DeleteSeriseAlias(sAliasName);
                    // TreeNode.Remove: Mono 的 treeView1.Nodes.Remove 只找根节点, 组节点会留在树上
                    if (tn.Level == 1) tn.Remove();
                    else if (tn.Level == 2) tn.Parent.Remove();
                }                
            }
            else if (bSPSType == (byte)SPSTYPE.PARALLEL)
            {
                if (!isExistsSyncList(sAliasName))
                {
                    DeleteParallelAlias(sAliasName);
                    if (tn.Level == 1) tn.Remove();
                    else if (tn.Level == 2) tn.Parent.Remove();
                }  
            }
            else if (bSPSType == (byte)SPSTYPE.SYNCHRONIZATION)
            {
                if( !isExistsSOrPList(sAliasName))
                {
                    DeleteSyncAlias(sAliasName);
                    if (tn.Level == 1) tn.Remove();
                    else if (tn.Level == 2) tn.Parent.Remove();
                }
            }            
        }
    }
}
