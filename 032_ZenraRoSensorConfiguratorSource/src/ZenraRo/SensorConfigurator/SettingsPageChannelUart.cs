/*
 * Edits one UART frame channel: its interface type, voltage levels, serial format and the frames
 * it sends. The add and append handlers all pick a new frame ID the same way, append a frame of a
 * fixed type, mark the document modified and reload. The delete handlers remove the focused frame
 * or all frames. Apart from the delete-all button handler, each handler first syncs the channel
 * combo to mActiveChannel when it is set. LoadChannel rereads the selected channel into the
 * controls, numbers and labels the sorted frames and rebuilds the frame tree.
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
    public partial class SettingsPageChannelUart : SettingsTabPage
    {
        #region Main

        public SettingsPageChannelUart()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void FrameUart_mBtnAddFrame_Click(object sender, EventArgs e)
        {
            // The combo index becomes mActiveChannel minus one, so 3 selects index 2; at zero the
            // combo keeps the user's choice.
            if (mActiveChannel > 0)
            {
                mCbxChannels.SelectedIndex = mActiveChannel - 1;
            }

            UartFrameChannel uartChannel = (UartFrameChannel)(mChannels[mCbxChannels.SelectedIndex]);
            if (uartChannel != null)
            {
                // The new ID starts at the frame count plus one and rises until no frame has it.
                // For example, frames with IDs 1, 2 and 4 give a count of 3, so the search tries
                // 4, which is taken, and settles on 5. IDs therefore stay unique in this channel.
                int frameIndex = uartChannel.UartFrames.Count;
                frameIndex++;
                while (true)
                {
                    var resultList = uartChannel.UartFrames.FindAll(x => x.ID == frameIndex);
                    if (resultList.Count > 0)
                    {
                        frameIndex++;
                    }
                    else
                    {
                        break;
                    }
                }

                UartFrame uartFrame = UartFrame.CreateUartFrame(UartFrame.FrameType.Data, frameIndex);
                uartChannel.UartFrames.Add(uartFrame);
                SetDocumentModified(true);
                LoadChannel();
            }
        }

        private void frameUart_mBtnDeleteFrame_Click(object sender, EventArgs e)
        {
            if (mActiveChannel > 0)
            {
                mCbxChannels.SelectedIndex = mActiveChannel - 1;
            }

            if (mFrameTree.FocusedNode != null)
            {
                StimChannel channel = mChannels[mCbxChannels.SelectedIndex];
                // If a top-level node has focus, its first child is deleted. A childless top-level
                // node returns without marking the document modified or reloading.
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

        private void frameUart_mBtnDeleteAllFrames_Click(object sender, EventArgs e)
        {
            if (mActiveChannel > 0)
            {
                mCbxChannels.SelectedIndex = mActiveChannel - 1;
            }

            // The cast needs a UartFrameChannel at the combo's index; clearing drops every frame
            // of that channel.
            UartFrameChannel channel = (UartFrameChannel)mChannels[mCbxChannels.SelectedIndex];
            channel.UartFrames.Clear();
            SetDocumentModified(true);
            LoadChannel();
        }

        private void UartChannel_mBtnAppendInit_Click(object sender, EventArgs e)
        {
            if (mActiveChannel > 0)
            {
                mCbxChannels.SelectedIndex = mActiveChannel - 1;
            }

            UartFrameChannel uartChannel = (UartFrameChannel)(mChannels[mCbxChannels.SelectedIndex]);

            if (uartChannel != null)
            {
                // Uses the same unique-ID search as the add handler, so the init frame gets the
                // first free ID above the current frame count.
                int frameIndex = uartChannel.UartFrames.Count;
                frameIndex++;
                while (true)
                {
                    var resultList = uartChannel.UartFrames.FindAll(x => x.ID == frameIndex);
                    if (resultList.Count > 0)
                    {
                        frameIndex++;
                    }
                    else
                    {
                        break;
                    }
                }

                UartFrame uartFrame = UartFrame.CreateUartFrame(UartFrame.FrameType.InitData, frameIndex);
                uartChannel.UartFrames.Add(uartFrame);
                SetDocumentModified(true);
                LoadChannel();
            }
        }

        private void UartChannel_mBtnAppendEnd_Click(object sender, EventArgs e)
        {
            if (mActiveChannel > 0)
            {
                mCbxChannels.SelectedIndex = mActiveChannel - 1;
            }

            UartFrameChannel uartChannel = (UartFrameChannel)(mChannels[mCbxChannels.SelectedIndex]);

            if (uartChannel != null)
            {
                // Uses the same free-ID search; the EndData frame keeps this ID, but LoadChannel
                // does not show it as its display index.
                int frameIndex = uartChannel.UartFrames.Count;
                frameIndex++;
                while (true)
                {
                    var resultList = uartChannel.UartFrames.FindAll(x => x.ID == frameIndex);
                    if (resultList.Count > 0)
                    {
                        frameIndex++;
                    }
                    else
                    {
                        break;
                    }
                }

                UartFrame uartFrame = UartFrame.CreateUartFrame(UartFrame.FrameType.EndData, frameIndex);
                uartChannel.UartFrames.Add(uartFrame);
                SetDocumentModified(true);
                LoadChannel();
            }
        }

        private void UartChannel_mBtnDeleteAll_Click(object sender, System.EventArgs e)
        {
            // This handler does not sync the combo to mActiveChannel, so it clears the channel the
            // combo currently shows.
            var uartFrameChannel = (UartFrameChannel)(mChannels[mCbxChannels.SelectedIndex]);
            uartFrameChannel.UartFrames.Clear();
            SetDocumentModified(true);
            LoadChannel();
        }

        private void UartChannel_mCbxChannels_Changed()
        {
            LoadChannel();
        }

        #endregion

        #region Local Methods/Functions

        private void LoadChannel()
        {
            mFrameTree.Nodes.Clear();
            mFrameTree.BeginUnboundLoad();
            UartFrameChannel uartChannel = (UartFrameChannel)(mChannels[mCbxChannels.SelectedIndex]);

            mChkLowLevel.SetCtrlValue(uartChannel.LowLevel);
            mCbxChannels.SetCtrlValue(uartChannel.ChannelIndex);
            // The two radio buttons mirror ChannelType; for any type other than RS232 or Custom,
            // both are set false.
            mRadRs232.SetCtrlValue(uartChannel.ChannelType == UartFrameChannel.InterfaceType.RS232);
            mRadCustom.SetCtrlValue(uartChannel.ChannelType == UartFrameChannel.InterfaceType.Custom);
            mNumHighVoltage.SetCtrlValue(uartChannel.HighVoltageLevel);
            mNumLowVoltage.SetCtrlValue(uartChannel.LowVoltageLevel);
            mCbxBaudrate.SetCtrlValue(uartChannel.Baudrate);
            // The stored DataBits value is divided by 1000 as a double before display, so 8000 is
            // shown as 8.
            mCbxDataBits.SetCtrlValue((double)uartChannel.DataBits / 1000);
            mCbxParity.SetCtrlValue(uartChannel.Parity.ToString());
            mCbxStopBits.SetCtrlValue(uartChannel.StopBits.ToString());
            mNumTimeBytes.SetCtrlValue(uartChannel.TimeBetweenBytes);

            List<UartFrame> list = uartChannel.UartFrames;
            // List.Sort orders the list in place using UartFrame's own comparison, so the
            // numbering below follows that order.
            list.Sort();
            // Display indices are set in two passes over the sorted list. InitData frames are
            // numbered 1, 2 and so on in list order. Frames other than InitData and EndData show
            // their own ID, and EndData frames keep whatever IndexDisplay they already had. For
            // example, Init, Data with ID 3, Init gives 1, 3 and 2.
            int init = 0;
            foreach (UartFrame frame in list)
            {
                // init frames are numbered separately
                if (frame.Type == UartFrame.FrameType.InitData)
                {
                    init++;
                    frame.IndexDisplay = init;
                }
            }
            foreach (UartFrame frame in list)
            {
                if (frame.Type == UartFrame.FrameType.InitData) continue;
                if (frame.Type == UartFrame.FrameType.EndData) continue;

                frame.IndexDisplay = frame.ID;
            }
            // Each label is a type-specific format string filled with the index from the passes
            // above; unknown types get their text with the index appended after a space.
            foreach (UartFrame frame in list)
            {
                switch (frame.Type)
                {
                    case UartFrame.FrameType.InitData:
                        frame.LabelDisplay = String.Format(TreeListStrings.USERFRAME_INITDATA, frame.IndexDisplay);
                        break;
                    case UartFrame.FrameType.SystemData:
                        frame.LabelDisplay = string.Format(TreeListStrings.USERFRAME_SENDSYSTEMDATA, frame.IndexDisplay);
                        break;
                    case UartFrame.FrameType.Data:
                        frame.LabelDisplay = string.Format(TreeListStrings.USERFRAME_CUSTOMSTIMFRAMEDATA, frame.IndexDisplay);
                        break;
                    case UartFrame.FrameType.EndData:
                        frame.LabelDisplay = string.Format(TreeListStrings.USERFRAME_ENDDATA, frame.IndexDisplay);
                        break;
                    case UartFrame.FrameType.SlotSeparator:
                        frame.LabelDisplay = string.Format(TreeListStrings.USERFRAME_SLOTSEPARATOR, frame.IndexDisplay);
                        break;
                    default:
                        frame.LabelDisplay = string.Format("{0} {1}", TreeListStrings.USERFRAME_UNKNOWN, frame.IndexDisplay);
                        break;
                }
            }

            LoadCommonFrameData(mFrameTree, list);
            mFrameTree.Sort();
            mFrameTree.EndUnboundLoad();

            // The first node is focused after each reload, so the delete handlers have a focused
            // node unless the tree is empty.
            if ((mFrameTree.Nodes != null) && mFrameTree.Nodes.Count > 0)
            {
                mFrameTree.SetFocusedNode(mFrameTree.Nodes[0]);
            }
        }

        private void DeleteFrame(StimChannel channel, TreeListNode node)
        {
            // The node's Tag must hold a UartFrame; Remove drops the first equal entry and ignores
            // a frame that is not in the list.
            UartFrame uartFrame = (UartFrame)node.Tag;
            ((UartFrameChannel)channel).UartFrames.Remove(uartFrame);
        }

        #endregion
    }
}
