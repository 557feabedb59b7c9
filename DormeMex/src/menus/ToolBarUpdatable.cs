/*
 * Keeps toolbar buttons in step with commands and with the current mode. Each registered
 * ToolStripButton or ToolStripSplitButton is wrapped in a ToolbarItemUpdatableBase subclass that
 * tracks its command's enabled state. This class listens on the environment's ChangesNotifier for
 * both RT mode switches and passes the new Mode to every wrapper, which shows or hides its item.
 * Dispose releases all wrappers and both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DormeMex.commands;
using PMAdapterInterface;
using PMAdapterInterface.environment;

namespace DormeMex.menus
{
    class ToolBarUpdatable : IDisposable
    {
        readonly ICommandsCollection commands;
        readonly IEnvironment m_environment;
        readonly IMenuHolder m_menuHolder;

        readonly List<ToolbarItemUpdatableBase> items = new List<ToolbarItemUpdatableBase>();

        public ToolBarUpdatable(IEnvironment _environment, ICommandsCollection _commands, IMenuHolder _menuHolder)
        {
            commands = _commands;
            m_environment = _environment;
            m_menuHolder = _menuHolder;

            m_environment.ChangesNotifier.Subscribe(ChangesCategory.SwitchRTModeOn, OnSwitchRTModeOn);
            m_environment.ChangesNotifier.Subscribe(ChangesCategory.SwitchRTModeOff, OnSwitchRTModeOff);

        }

        private void OnSwitchRTModeOn(object data)
        {
            // The switch-on notification carries the new Mode as its data; switching off always
            // means Simulation.
            SetMode((Mode)data);
        }

        public void SetMode(Mode _m)
        {
            foreach (ToolbarItemUpdatableBase item in items)
            {
                item.SwitchMode(_m);
            }
        }

        private void OnSwitchRTModeOff(object data)
        {
            SetMode(Mode.Simulation);
        }

        /// <summary>
        /// Without a mode mask, the button is visible in Simulation, RealTimeOff and RealTimeOn
        /// alike.
        /// </summary>
        public void RegisterItem(ToolStripButton item, UICommandID _id)
        {
            RegisterItem(item, _id, Mode.Simulation | Mode.RealTimeOff | Mode.RealTimeOn);
        }

        public void RegisterItem(ToolStripSplitButton item, UICommandID _id)
        {
            items.Add(new ToolbarItemUpdatableSplitButton(item, commands.GetCommand(_id), Mode.Simulation | Mode.RealTimeOff | Mode.RealTimeOn, m_menuHolder));
        }

        #region RegisterItemUpdateOnShow
        /// <summary>
        /// Only SetMode sets visibility, so a newly registered item keeps its current Visible value
        /// until the next mode switch.
        /// </summary>
        public void RegisterItem(ToolStripButton item, UICommandID _id, Mode _t)
        {
            items.Add(new ToolbarItemUpdatableButton(item, commands.GetCommand(_id), _t));
        }

        /// <summary>
        /// Builds the same wrapper as the three-argument RegisterItem.
        /// </summary>
        public void RegisterItemUpdateOnShow(ToolStripButton item, UICommandID _id, Mode _t)
        {
            items.Add(new ToolbarItemUpdatableButton(item, commands.GetCommand(_id), _t));
        }

        public void Dispose()
        {
            foreach (ToolbarItemUpdatableBase item in items)
            {
                item.Dispose();
            }

            m_environment.ChangesNotifier.UnSubscribe(ChangesCategory.SwitchRTModeOn, OnSwitchRTModeOn);
            m_environment.ChangesNotifier.UnSubscribe(ChangesCategory.SwitchRTModeOff, OnSwitchRTModeOff);
        }

        #endregion RegisterItemUpdateOnShow

    }
}
