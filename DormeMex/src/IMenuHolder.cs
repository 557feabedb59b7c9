/*
 * Declares a holder that processes a WinForms recent-items menu collection and raises a ReloadMenu
 * event.
 */
using System;
using System.Windows.Forms;
using PMAdapterInterface.portfolio;
using DormeMex.commands;

namespace DormeMex {
  public interface IMenuHolder {
    void processRecentMenu(ToolStripItemCollection recentMenu);
    event EventHandler ReloadMenu;
  }
}
