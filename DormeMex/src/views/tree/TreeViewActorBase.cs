/*
 * Tree-view actors, one per kind of node, translate between the tree's selected nodes and the
 * environment's current selection contexts for strategies, symbol rows and signals. Each actor
 * routes popup menus, the delete key and the default command to its menu objects, and runs copy
 * and paste through command IDs on the main controller. Drag-drop is a three-step lifecycle:
 * TryBeginDragDrop creates a dynamic command from the current selection, GetDirection asks that
 * command which drop positions a target allows, and EndDragDrop runs it and always disposes it.
 * Owners are read as the Index of a node's grandparent, the root-level strategy node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aga.Controls.Tree;
using PortfolioCommon;
using DormeMex.controllers;
using DormeMex.commands;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.ObjectModel;
using PMAdapterInterface.environment;
using DormeMex.Controls;
using PMAdapterInterface;
using PMAdapterInterface.commands;
using DormeMex.menus;


namespace DormeMex.views.tree
{
  /// <summary>
  /// Subclasses supply the mapping between nodes and contexts; the base keeps the shared command,
  /// menu and drag state.
  /// </summary>
  public abstract class TreeViewActorBase
  {
    private TreePopupMenuBase popupMenu;
    private UICommandID copyCommandId;
    private UICommandID pasteCommandId;
    private UICommandID dragCommandId;
    /// <summary>
    /// Non-null only while a drag is in progress; Enabled reports exactly this.
    /// </summary>
    private IDynamicCommand dragDropCommand;

    private MainController mainController;
    protected TreeViewActorHolder holder;
    protected Environment env;
    protected TreeViewDragDrop tree;
    protected TreeModel model;

    public abstract ICurrentContext GetContextForNode( Node _node );
    public abstract ICurrentContext GetSelectionAsCurrentContext();
    public abstract void Select();
    public abstract bool CanBeChildOf(Node _node);
    public abstract void OnEnvironmentSelectionChangeImpl( Object newSelection );
    public abstract ICurrentContext GetEnvironmentContext();

    /// <summary>
    /// The tree's Model is cast to TreeModel, so any other model type throws here. Registering with
    /// the holder is the last step, after every field the holder might use has been assigned.
    /// </summary>
    public TreeViewActorBase( ActorContext _ctx, TreePopupMenuBase _popupMenu, UICommandID _copyCommandId, UICommandID _pasteCommandId, UICommandID _dragCommandId )
    {
      popupMenu      = _popupMenu;
      copyCommandId  = _copyCommandId;
      pasteCommandId = _pasteCommandId;
      dragCommandId  = _dragCommandId;

      mainController = _ctx.ctr;
      holder         = _ctx.holder;
      env            = _ctx.env;

      tree           = _ctx.tree;
      model          = (TreeModel)tree.Model;

      holder.Add( this );
    }

    /// <summary>
    /// True only between TryBeginDragDrop and FinalizeDragDrop.
    /// </summary>
    public bool Enabled { get { return dragDropCommand != null; } }

    public virtual void ShowMenu( Control control, Point pos, TreeNodeAdv _node )
    {
      popupMenu.Show( control, pos, _node );
    }

    public virtual void OnDeleteKey()
    {
      popupMenu.OnDeleteKey();
    }

    /// <summary>
    /// The command runs only when GetIsEnabled(true) reports it available; otherwise the call does
    /// nothing.
    /// </summary>
    public void TryCopy()
    {
      if ( mainController.Commands.GetCommand( copyCommandId ).GetIsEnabled(true) )
      mainController.Commands.GetCommand(copyCommandId).Do();
    }

    public void TryPaste()
    {
      if ( mainController.Commands.GetCommand( pasteCommandId ).GetIsEnabled(true) )
      mainController.Commands.GetCommand( pasteCommandId ).Do();
    }

    /// <summary>
    /// The node argument is ignored: the command is built from the whole current selection, not
    /// from the node under the pointer.
    /// </summary>
    public void TryBeginDragDrop( Node _node )
    {
      dragDropCommand = mainController.Commands.CreateDynamicCommand( dragCommandId, GetSelectionAsCurrentContext() );
    }

    public void EndDragDrop( TreeNodeAdv _node, NodePosition _pos )
    {
      // A missing target node or an inactive drag still goes through FinalizeDragDrop, so no
      // command outlives the gesture.
      if( ! IsDragActive( _node ) ) { FinalizeDragDrop(); return; }

      var context = holder.GetContextForNode( (PortfolioNode) _node.Tag );
      try
      {
        // The pointer position is reduced to one direction the command allows; UNDEFINED means the
        // drop is refused and nothing runs.
        DropDirection dropDirection = CalcDropDirection( _pos, dragDropCommand.GetDropDirection( context ) );
        if( dropDirection != DropDirection.UNDEFINED ) dragDropCommand.Do( context, dropDirection );
      }
      finally
      {
        // The finally block disposes the command even when Do throws.
        FinalizeDragDrop();
      }
    }

    private bool IsDragActive( TreeNodeAdv _node )
    {
      return _node != null && Enabled;
    }

    /// <summary>
    /// Returns at most one flag. For example, Inside with allowed BEFORE|INSIDE gives INSIDE, while
    /// After with the same flags gives UNDEFINED.
    /// </summary>
    public DropDirection CalcDropDirection( NodePosition _pos, DropDirection _dirCan )
    {
      if      ( _pos == NodePosition.Before && ( _dirCan & DropDirection.BEFORE ) != DropDirection.UNDEFINED ) return _dirCan & DropDirection.BEFORE;
      else if ( _pos == NodePosition.Inside && ( _dirCan & DropDirection.INSIDE ) != DropDirection.UNDEFINED ) return _dirCan & DropDirection.INSIDE;
      else if ( _pos == NodePosition.After  && ( _dirCan & DropDirection.AFTER  ) != DropDirection.UNDEFINED ) return _dirCan & DropDirection.AFTER;
      return DropDirection.UNDEFINED;
    }

    public DropDirection GetDirection( TreeNodeAdv _node )
    {
      // Without an active drag or target every position is refused; otherwise the full set of
      // directions the command allows is returned.
      if ( !IsDragActive( _node ) ) return DropDirection.UNDEFINED;

      return dragDropCommand.GetDropDirection( holder.GetContextForNode( (PortfolioNode) _node.Tag ) );
    }

    private void FinalizeDragDrop()
    {
      // Dispose is called only when a command exists, and clearing the field ends the drag so
      // Enabled turns false.
      if( Enabled ) dragDropCommand.Dispose();
      dragDropCommand = null;
    }

    public void OnEnvironmentSelectionChange( ICurrentContext newSelection )
    {
      // A non-null empty selection clears the tree selection; a null selection falls through to
      // the else branch.
      if( newSelection != null && newSelection.Count == 0 )
        tree.SelectedNode = null;
      else
      {
        // An actor whose own kind of environment context is empty leaves the selection to the
        // other actors.
        if( GetEnvironmentContext().Count == 0 ) return;

        OnEnvironmentSelectionChangeImpl( newSelection );
      }
    }

    /// <summary>
    /// The default is false; subclasses return true when the environment holds their kind of
    /// selection.
    /// </summary>
    public virtual bool CanSelect(Node _node)
    {
      return false;
    }

    public void ExecuteDefaultCmd(TreeViewDragDrop tree, TreeNodeAdv node)
    { 
      popupMenu.ExecuteDefaultCmd(tree, node);
    }
  }

  public class StrategyActor : TreeViewActorBase
  {
    private TreePopupMenuBase multiPopupMenu;

    public StrategyActor( ActorContext _ctx, TreePopupMenuBase _popupMenu, TreePopupMenuBase _multiPopupMenu, UICommandID _copyCommandId, UICommandID _pasteCommandId, UICommandID _dragCommandId )
      : base ( _ctx, _popupMenu, _copyCommandId, _pasteCommandId, _dragCommandId )
    {
      multiPopupMenu = _multiPopupMenu;
    }

    public override void ShowMenu( Control control, Point pos, TreeNodeAdv _node )
    {
      // Exactly one current strategy gets the single menu; zero or several get the multi menu.
      if ( env.CurrentStrategies.Count == 1 )
        base.ShowMenu( control, pos, _node );
      else
        multiPopupMenu.Show( control, pos, _node );
    }

    public override ICurrentContext GetContextForNode( Node _node )
    {
      // The node's Index is used directly as the strategy id.
      return new PortfolioCommon.CurrentStrategyContext( _node.Index );
    }

    public override void Select()
    {
      // Every selected node's Index is passed on, so multi-selection selects several strategies.
      env.DataMediator.SelectStrategyWithSymbols( tree.SelectedNodes.Select( n => n.Index ).ToArray() );
    }

    public override bool CanBeChildOf(Node _node)
    {
      return false;
    }

    public override void OnEnvironmentSelectionChangeImpl( Object newSelection )
    {
      // Only the first current strategy is shown, using its value as an index into the root's
      // children.
      tree.SelectedNode = tree.Root.Children[ env.CurrentStrategies[ 0 ] ];
    }

    public override ICurrentContext GetEnvironmentContext()
    {
      return env.CurrentStrategies;
    }

    public override ICurrentContext GetSelectionAsCurrentContext()
    {
      // Only SelectedNode is used, so with several nodes selected the drag context covers just one
      // strategy.
      return new PortfolioCommon.CurrentStrategyContext( tree.SelectedNode.Index );
    }

    public override bool CanSelect( Node _node )
    {
      if( env.CurrentStrategies.Count > 0 ) return true;
      return base.CanSelect( _node );
    }
  }

  public class TrSymbolActor: TreeViewActorBase
  {
    private TreePopupMenuBase multiPopupMenu;

    /// <summary>
    /// Both overloads climb two levels, from a symbol row through its list to the strategy node.
    /// </summary>
    private static int OwnerForTrSymbol( Node _node )
    {
      return _node.Parent.Parent.Index;
    }

    private static int OwnerForTrSymbol( TreeNodeAdv _node )
    {
      return _node.Parent.Parent.Index;
    }

    public TrSymbolActor(
      ActorContext _ctx,
      TreePopupMenuBase _popupMenu,
      TreePopupMenuBase _multiPopupMenu,
      UICommandID _copyCommandId,
      UICommandID _pasteCommandId,
      UICommandID _dragCommandId )
      : base( _ctx, _popupMenu, _copyCommandId, _pasteCommandId, _dragCommandId )
      
    {
      multiPopupMenu = _multiPopupMenu;
    }

    public override void ShowMenu( Control control, Point pos, TreeNodeAdv _node )
    {
      // The single menu is used only for one bundle spanning one row.
      if ( env.CurrentSymbols.Count == 1 && env.CurrentSymbols[0].Range.RowsCount == 1)
        base.ShowMenu( control, pos, _node );
      else
        multiPopupMenu.Show( control, pos, _node );
    }

    public override ICurrentContext GetContextForNode( Node _node)
    {
      // The node's Tag holds the row id as an int; column 0 addresses the whole row.
      GridRC rc = new GridRC(( int ) _node.Tag, 0);
      return new CurrentSymbolsContext( new GridRangeOwned( OwnerForTrSymbol( _node ), new GridRange( rc, rc ) ) );
    }

    /// <summary>
    /// Runs of consecutive rows with the same owner are merged into ranges; e.g. rows 3, 4, 5 and 7
    /// of owner 0 give ranges 3–5 and 7–7. At least one node must be selected, or nodes[0] throws.
    /// </summary>
    private List<GridRangeOwned> ExtractSelectionFromTree()
    {
      var bundles = new List< GridRangeOwned>();
      ReadOnlyCollection< TreeNodeAdv > nodes = tree.SelectedNodes;
      if ( 1 == nodes.Count )
      {
        // Each TreeNodeAdv Tag is a model Node whose own Tag is the row id.
        bundles.AddRange( nodes.Select( _node => new { _node, _rc = new GridRC(( int ) ( ( Node ) _node.Tag ).Tag, 0 ) } ).Select( a => new GridRangeOwned( OwnerForTrSymbol( a._node ), new GridRange( a._rc, a._rc ) ) ) );
      }
      else
      {
        TreeNodeAdv nodeFirst = nodes[0];
        int owner = OwnerForTrSymbol( nodeFirst );
        GridRC left = new GridRC( ( int ) ( ( Node ) nodeFirst.Tag ).Tag, 0 );
        GridRC right = left;
        GridRC prev = left;
        for ( int i = 1; i < nodes.Count; ++i)
        {
          TreeNodeAdv node = nodes[i];
          int ownerCur = OwnerForTrSymbol( node );
          GridRC current = new GridRC(( int ) ( ( Node ) node.Tag ).Tag, 0);
          // A run continues only when the owner matches and the row is exactly one past the
          // previous one, so the result depends on the order of SelectedNodes.
          if (ownerCur == owner && current.Row == prev.Row + 1)
            right = current;
          else
          {
            bundles.Add( new GridRangeOwned( owner, new GridRange( left, right ) ) );
            owner = ownerCur;
            right = left = current;
          }
          prev = current;
        }
        // The open run is flushed after the loop.
        bundles.Add( new GridRangeOwned( owner, new GridRange( left, right ) ) );
      }
      return bundles;
    }

    public override ICurrentContext GetSelectionAsCurrentContext()
    {
      return new CurrentSymbolsContext( ExtractSelectionFromTree() );
    }

    public override void Select()
    {
      env.DataMediator.SelectTrSymbols( ExtractSelectionFromTree() );
    }

    public override bool CanBeChildOf(Node _node)
    {
      PortfolioNode.ModelType type = PortfolioNode.NodeType( _node );
      // Symbol rows may be dropped under a symbol list or a strategy.
      return type == PortfolioNode.ModelType.SymbolList || type == PortfolioNode.ModelType.Strategy;
    }

    public override void OnEnvironmentSelectionChangeImpl( Object newSelection )
    {
      // A current strategy or symbol list takes priority; only the first symbol bundle is
      // mirrored.
      if ( env.CurrentStrategies.Count != 0 || env.CurrentSymbolList.Count != 0 ) return;
      GridRangeOwned bundle = env.CurrentSymbols[ 0 ];

      TreeNodeAdv trSymbolNode = FindTrSymbolNodeByRowId( bundle );

      if ( trSymbolNode != null )
      {
        // Column 0 selects the row node; otherwise the column is compared with each child's Tag,
        // and with several matches the last one stays selected.
        if ( bundle.Range.From.Column == 0 )
        {
          tree.SelectedNode = trSymbolNode;
        }
        else
        {
          foreach ( TreeNodeAdv n in trSymbolNode.Children )
          {
            int rowId = ( int )( ( PortfolioNode )n.Tag ).Tag;
            if ( rowId == bundle.Range.From.Column )
            {
              tree.SelectedNode = n;
            }
          }
        }
      }
      else
      {
        // A row not found in the tree leaves nothing selected.
        tree.SelectedNode = null;
      }
    }

    /// <summary>
    /// Searches the first child list of strategy ID from position Row down to 0, matching each
    /// child's Tag against Row. For example, Row 5 with tags [0, 2, 5] skips positions 5 to 3 and
    /// matches at position 2. A row is found only when its position is no greater than its id.
    /// </summary>
    private TreeNodeAdv FindTrSymbolNodeByRowId( GridRangeOwned _owned )
    {
      for ( int i = _owned.Range.From.Row; i >= 0; --i )
      {
        if ( tree.Root.Children.Count > 0 && i < tree.Root.Children[_owned.ID].Children[0].Children.Count )
        {
          if ( ( int ) ( ( PortfolioNode ) tree.Root.Children[_owned.ID].Children[0].Children[i].Tag ).Tag == _owned.Range.From.Row )
          {
            return tree.Root.Children[_owned.ID].Children[0].Children[i];
          }
        }
      }
      return null;
    }

    public override ICurrentContext GetEnvironmentContext()
    {
      return env.CurrentSymbols;
    }

    public override void OnDeleteKey()
    {
      // The row id and its list (hence the owner) are read before the delete, since the delete can
      // change the tree's selected node.
      int id = ( int )( ( Node ) tree.SelectedNode.Tag ).Tag;
      TreeNodeAdv list = tree.SelectedNode.Parent;
      base.OnDeleteKey();
      // If no following non-empty row could be selected, the list node that held the deleted row
      // is selected instead.
      if ( !env.DataMediator.SelectNextNonEmptyTrSymbol( list.Parent.Index, id ) )
        tree.SelectedNode = list;
    }

    public override bool CanSelect( Node _node )
    {
      // Strategy or symbol-list selections block symbol nodes; a symbol selection starting at
      // column 0 allows them.
      if ( env.CurrentStrategies.Count > 0 || env.CurrentSymbolList.Count > 0 ) return false;
      if ( env.CurrentSymbols.Count > 0 && ( ( CurrentSymbols )env.CurrentSymbols )[0].Range.From.Column == 0 ) return true;
      return base.CanSelect( _node );
    }
  }

  public class SignalActor : TreeViewActorBase
  {
    private TreePopupMenuBase multiPopupMenu;

    public SignalActor(
      ActorContext _ctx,
      TreePopupMenuBase _popupMenu,
      TreePopupMenuBase _multiPopupMenu,
      UICommandID _copyCommandId,
      UICommandID _pasteCommandId,
      UICommandID _dragCommandId )
      : base( _ctx, _popupMenu, _copyCommandId, _pasteCommandId, _dragCommandId )
    {
      multiPopupMenu = _multiPopupMenu;
    }

    public override void ShowMenu( Control control, Point pos, TreeNodeAdv _node )
    {
      if ( env.CurrentSignals.Count == 1 )
        base.ShowMenu( control, pos, _node );
      else
        multiPopupMenu.Show( control, pos, _node );
    }

    public override ICurrentContext GetContextForNode( Node _node )
    {
      // The owner is the grandparent strategy's Index and the signal id is the node's position in
      // its list.
      return new CurrentSignalsContext( new SignalIdOwned ( _node.Parent.Parent.Index, _node.Index ) );
    }

    private List< SignalIdOwned > ExtractSelectionFromTree()
    {
      List< SignalIdOwned > signallIDs = new List<SignalIdOwned>();
      foreach ( TreeNodeAdv node in tree.SelectedNodes )
      {
        // The signal id here comes from the TreeNodeAdv's Index, whereas Select reads the Index of
        // the model Node in the Tag.
        SignalIdOwned id = new SignalIdOwned( node.Parent.Parent.Index, node.Index );
        signallIDs.Add( id );
      }
      return signallIDs;
    }

    public override ICurrentContext GetSelectionAsCurrentContext()
    {
      return new CurrentSignalsContext( ExtractSelectionFromTree() );
    }

    public override void Select()
    {
      List< SignalIdOwned > sree_ids = new List<SignalIdOwned>();
      foreach ( TreeNodeAdv tNode in tree.SelectedNodes )
      {
        Node node = ( Node ) tNode.Tag;
        sree_ids.Add( new SignalIdOwned( tNode.Parent.Parent.Index, node.Index ) );
      }
      env.DataMediator.SelectSignals( sree_ids );
    }

    public override bool CanBeChildOf(Node _node)
    {
      PortfolioNode.ModelType type = PortfolioNode.NodeType( _node );
      return type == PortfolioNode.ModelType.SignalList || type == PortfolioNode.ModelType.Strategy;
    }

    public override void OnEnvironmentSelectionChangeImpl( Object newSelection )
    {
      // The selection is cleared first and every current signal is then marked, so the tree
      // mirrors the whole set. Child 1 of each strategy is taken as its signal list.
      tree.SelectedNode = null;
      for( int i = 0 ; i < env.CurrentSignals.Count ;++i)
      {
        SignalIdOwned signalID = env.CurrentSignals[i];
        tree.Root.Children[signalID.StrategyID].Children[1].Children[signalID.Id].IsSelected = true;
      }
    }

    public override ICurrentContext GetEnvironmentContext()
    {
      return env.CurrentSignals;
    }

    public override bool CanSelect( Node _node )
    {
      // Any current signal allows signal nodes to be selected.
      if ( env.CurrentSignals.Count > 0 ) return true;
      return base.CanSelect( _node );
    }
  }
}
