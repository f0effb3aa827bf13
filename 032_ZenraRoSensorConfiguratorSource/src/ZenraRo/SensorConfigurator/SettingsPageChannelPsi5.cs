/*
 * Edits one PSI5 frame channel: its electrical and timing settings and its list of frames. Each
 * add, delete and clear handler changes the Psi5Frames list of the channel that the combo box
 * selects, marks the document modified and calls LoadChannel. All of them except the delete-all
 * button handler first move the combo to mActiveChannel when it is set. LoadChannel rereads the
 * selected channel into the controls, sorts its frames, gives each a 1-based display index and a
 * label for its type, and rebuilds the frame tree between BeginUnboundLoad and EndUnboundLoad
 * before focusing the first node.
 */
using DevExpress.XtraTreeList; //tree control
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SK = JaldaNex.Sensor.Serializer.Constants;
using JaldaNex.Sensor.Serializer;
using ZenraRo.SensorConfigurator.Resources.Strings;
using DevExpress.XtraTreeList.Nodes;

namespace ZenraRo.SensorConfigurator
{
    public partial class SettingsPageChannelPsi5 : SettingsTabPage
    {
        #region Main

        public SettingsPageChannelPsi5()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void FramePsi5_mBtnAddFrame_Click(object sender, EventArgs e)
        {
            // The combo index is mActiveChannel minus one, so a value of 2 selects index 1; at
            // zero the user's current combo choice is kept. This runs before the lookup, so the
            // edit goes to the channel chosen here.
            if (mActiveChannel > 0)
            {
                mCbxChannels.SelectedIndex = mActiveChannel - 1;
            }

            StimChannel channel = mChannels[mCbxChannels.SelectedIndex];
            // CreateFrame gets the channel's own ChannelIndex, not its position in the combo.
            Psi5Frame psi5Frame = Psi5Frame.CreateFrame(channel.ChannelIndex);
            ((Psi5FrameChannel)channel).Psi5Frames.Add(psi5Frame);
            SetDocumentModified(true);
            LoadChannel();
        }

        private void FramePsi5_mBtnDeleteFrame_Click(object sender, EventArgs e)
        {
            if (mActiveChannel > 0)
            {
                mCbxChannels.SelectedIndex = mActiveChannel - 1;
            }

            if (mFrameTree.FocusedNode != null)
            {
                StimChannel channel = mChannels[mCbxChannels.SelectedIndex];
                // When a top-level node has focus, its first child is deleted instead. A top-level
                // node without children ends the handler without marking the document modified or
                // reloading. Deletion relies on each child node's Tag holding its Psi5Frame.
                if (mFrameTree.FocusedNode.ParentNode == null) //down left areas of tree list - selection freezes, no child node selected
                {
                    if (mFrameTree.FocusedNode.FirstNode != null)
                    {
                        var result = mFrameTree.FocusedNode.FirstNode;
                        DeleteFrame(channel, result);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    DeleteFrame(channel, mFrameTree.FocusedNode); //up right areas of tree list - selection doesn't freeze, child node is selected
                }

                SetDocumentModified(true);
                LoadChannel();
            }
        }

        private void FramePsi5_mBtnDeleteAllFrames_Click(object sender, EventArgs e)
        {
            if (mActiveChannel > 0)
            {
                mCbxChannels.SelectedIndex = mActiveChannel - 1;
            }

            // The cast throws if the selected entry is not a Psi5FrameChannel; clearing removes
            // every frame of that channel.
            StimChannel channel = mChannels[mCbxChannels.SelectedIndex];
            ((Psi5FrameChannel)channel).Psi5Frames.Clear();
            SetDocumentModified(true);
            LoadChannel();
        }

        private void mChannelPsi5_mCbxChannels_Changed()
        {
            LoadChannel();
        }

        #endregion

        #region Local Methods/Functions

        private void DeleteFrame(StimChannel channel, TreeListNode node)
        {
            // The node's Tag must hold a Psi5Frame. List.Remove drops the first entry equal to it
            // and does nothing if none matches.
            Psi5Frame psi5Frame = (Psi5Frame)node.Tag;
            ((Psi5FrameChannel)channel).Psi5Frames.Remove(psi5Frame);
        }

        private void LoadChannel()
        {
            // The old nodes are removed before the unbound load starts. The load stays open until
            // EndUnboundLoad at the end of this method.
            mFrameTree.Nodes.Clear();
            mFrameTree.BeginUnboundLoad();
            Psi5FrameChannel psi5FrameChannel = (Psi5FrameChannel)(mChannels[mCbxChannels.SelectedIndex]);
             
            mChkLowLevel.SetCtrlValue(psi5FrameChannel.LowLevel);
            mCbxChannels.SetCtrlValue(mChannels[mCbxChannels.SelectedIndex].ChannelIndex);
            mCbxMode.SetCtrlValue(psi5FrameChannel.ChannelMode.ToString());
            mCbxBitrate.SetCtrlValue(psi5FrameChannel.Bitrate.ToString());
            mNumCycleTime.SetCtrlValue(psi5FrameChannel.CycleTime);
            mNumSupVoltageTrigger.SetCtrlValue(psi5FrameChannel.SupplyVoltageTrigger);
            mNumStartDelay.SetCtrlValue(psi5FrameChannel.StartDelay);
            mNumCurrentIdle.SetCtrlValue(psi5FrameChannel.CurrentIdle);
            mNumCurrentSend.SetCtrlValue(psi5FrameChannel.CurrentSend);
            mNumSyncVoltageTriggerLevel.SetCtrlValue(psi5FrameChannel.SyncVoltageTriggerLevel);
            mPathStimFile.SetCtrlValue(psi5FrameChannel.StimulationPath);

            List<Psi5Frame> list = psi5FrameChannel.Psi5Frames;
            // List.Sort orders the frame list in place with Psi5Frame's own comparison, so the
            // display indices below follow that order.
            list.Sort();

            // Indices count from 1 in sorted order, so three frames get 1, 2 and 3 whatever their
            // type.
            int j = 0;
            foreach (Psi5Frame frame in list)
            {
                frame.IndexDisplay = ++j;
                switch (frame.Type)
                {
                    case Psi5Frame.FrameType.Init:
                        frame.LabelDisplay = string.Format(TreeListStrings.TREENODE_TYPENODE_USERFRAME_INITDATA, frame.IndexDisplay);
                        break;
                    case Psi5Frame.FrameType.SystemData:
                        frame.LabelDisplay = string.Format(TreeListStrings.TREENODE_TYPENODE_USERFRAME_SENDSYSTEMDATA, frame.IndexDisplay);
                        break;
                    case Psi5Frame.FrameType.StimData:
                        // A StimData frame's label depends on its ID. The send-system-data ID
                        // shares the SystemData label, the stim-data ID gets the stim label, and
                        // any other ID is shown as custom stim data.
                        if (frame.ID == SK.PSI5_SENDSYSTEMDATA_FRAME_ID)
                        {
                            frame.LabelDisplay = string.Format(TreeListStrings.TREENODE_TYPENODE_USERFRAME_SENDSYSTEMDATA, frame.IndexDisplay);
                        }
                        else if (frame.ID == SK.PSI5_STIMDATA_FRAME_ID)
                        {
                            frame.LabelDisplay = string.Format(TreeListStrings.TREENODE_TYPENODE_USERFRAME_STIMFRAMEDATA, frame.IndexDisplay);
                        }
                        else
                        {
                            frame.LabelDisplay = string.Format(TreeListStrings.TREENODE_TYPENODE_USERFRAME_CUSTOMSTIMFRAMEDATA, frame.IndexDisplay);
                        }
                        break;
                    case Psi5Frame.FrameType.End:
                        frame.LabelDisplay = string.Format(TreeListStrings.TREENODE_TYPENODE_USERFRAME_ENDDATA, frame.IndexDisplay);
                        break;
                    default:
                        // The unknown-type text is not used as a format string; the index is
                        // appended after a space.
                        frame.LabelDisplay = string.Format("{0} {1}", TreeListStrings.TREENODE_TYPENODE_USERFRAME_UNKNOWN, frame.IndexDisplay);
                        break;
                }
            }

            LoadCommonFrameData(mFrameTree, list);
            // The tree is sorted again after LoadCommonFrameData fills it. The first node is then
            // focused, so after any reload the delete handlers act on that node unless the user
            // picks another.
            mFrameTree.Sort();
            mFrameTree.EndUnboundLoad();

            if ((mFrameTree.Nodes != null) && mFrameTree.Nodes.Count > 0)
            {
                mFrameTree.SetFocusedNode(mFrameTree.Nodes[0]);
            }
        }

        private void mChannelPsi5_mBtnAppendInit_Click(object sender, EventArgs e)
        {
            if (mActiveChannel > 0)
            {
                mCbxChannels.SelectedIndex = mActiveChannel - 1;
            }

            Psi5FrameChannel psi5Channel = (Psi5FrameChannel)(mChannels[mCbxChannels.SelectedIndex]);

            // This check runs after a direct cast, so it only catches a null entry in mChannels; a
            // channel of another type throws at the cast.
            if (psi5Channel != null)
            {
                var psi5Frame = Psi5Frame.CreateFrame(psi5Channel.ChannelIndex, Psi5Frame.FrameType.Init);
                psi5Channel.Psi5Frames.Add(psi5Frame);
                SetDocumentModified(true);
                LoadChannel();
            }
        }

        private void mChannelPsi5_mBtnAppendEnd_Click(object sender, EventArgs e)
        {
            if (mActiveChannel > 0)
            {
                mCbxChannels.SelectedIndex = mActiveChannel - 1;
            }

            Psi5FrameChannel psi5Channel = (Psi5FrameChannel)(mChannels[mCbxChannels.SelectedIndex]);
            if (psi5Channel != null)
            {
                var psi5Frame = Psi5Frame.CreateFrame(psi5Channel.ChannelIndex, Psi5Frame.FrameType.End);
                psi5Channel.Psi5Frames.Add(psi5Frame);
                SetDocumentModified(true);
                LoadChannel();
            }
        }

        private void FramePsi5_mBtnAddGap_Click(object sender, EventArgs e)
        {
            if (mActiveChannel > 0)
            {
                mCbxChannels.SelectedIndex = mActiveChannel - 1;
            }

            Psi5FrameChannel psi5Channel = (Psi5FrameChannel)(mChannels[mCbxChannels.SelectedIndex]);
            if (psi5Channel != null)
            {
                // The gap button appends a frame of type Slot. LoadChannel has no case for Slot,
                // so such a frame gets the unknown label followed by its index.
                var psi5Frame = Psi5Frame.CreateFrame(psi5Channel.ChannelIndex, Psi5Frame.FrameType.Slot);
                psi5Channel.Psi5Frames.Add(psi5Frame);
                SetDocumentModified(true);
                LoadChannel();
            }
        }

        private void mChannelPsi5_mBtnDeleteAll_Click(object sender, EventArgs e)
        {
            // This handler skips the mActiveChannel step, so it clears whichever channel the combo
            // currently shows.
            Psi5FrameChannel psi5Channel = (Psi5FrameChannel)(mChannels[mCbxChannels.SelectedIndex]);
            psi5Channel.Psi5Frames.Clear();
            SetDocumentModified(true);
            LoadChannel();
        }

        #endregion
    }
}
