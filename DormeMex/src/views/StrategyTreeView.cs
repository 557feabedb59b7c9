using System;
using System.Linq;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using PMAdapterInterface;
using PMAdapterInterface.portfolio;

namespace DormeMex.views
{
	/// <summary>
	/// Control for portfolio main window tree view.
	/// </summary>
	class StrategyTreeView
	{
		private TreeViewAdv tree;
		private TreeModel model;
		private TreeViewVsDataMapper mapper;

		readonly IPortfolioStrategy strategyData;

		Node strategyNode;
		Node symbolsListNode;
		Node signalsNode;

		public StrategyTreeView
			(
			IPortfolioStrategy _strategyData,
			TreeViewAdv _tree,
			TreeViewVsDataMapper _mapper
			)
		{
			tree = _tree;
			mapper = _mapper;
			strategyData = _strategyData;

			model = (TreeModel)tree.Model;
		}

		/// <summary>
		/// Rebuilds one strategy's branch in place. The strategy node must exist or be created
		/// first, because the symbol and signal passes below read its children at fixed positions.
		/// </summary>
		public void Draw(GridRangeOwned _owned)
		{
			tree.BeginUpdate();

			UpdateStrategyNode(_owned);
			UpdateTrSymbols(_owned);
			// Child 1 of the strategy node is always the signals collection, since
			// InsertStrategyNode creates it at position 1.
			UpdateSignalsNodes(strategyNode.Nodes[1]);

			tree.EndUpdate();
		}

		/// <summary>
		/// Nested BeginUpdate/EndUpdate pairs are balanced by the finally, so an exception cannot
		/// leave the tree frozen.
		/// </summary>
		private void UpdateTrSymbols(GridRangeOwned _owned)
		{
			var rowsCount = strategyData.Grid.RowCount;
			tree.BeginUpdate();
			try
			{
				UpdateTrSymbolsNodes(model.Nodes[mapper.StrategyNodeIdByStrategyId(_owned.ID)].Nodes[0],
					rowsCount, _owned);
			}
			finally
			{
				tree.EndUpdate();
			}
		}

		/// <summary>
		/// Обновляет узел строки и его дочерние узлы, возвращает новый prevViewIndex или -1.
		/// </summary>
		private int UpdateTrSymbolTree(int rowNum, int prevViewIndex,
			GridRangeOwned _range)
		{
			var viewIndex = prevViewIndex + 1;
			if (IsStrategyDataRowEmpty(strategyData.Grid, rowNum))
			{
				symbolsListNode = model.Nodes[mapper.StrategyNodeIdByStrategyId(_range.ID)].Nodes[0];
				// A row that became empty drops only the node at the next slot, and only when that
				// node's Tag is this row number.
				if (viewIndex < symbolsListNode.Nodes.Count	&&
					(int)symbolsListNode.Nodes[viewIndex].Tag == rowNum)
					symbolsListNode.Nodes.RemoveAt(viewIndex);
				return -1;
			}

			var symNode = UpdateTrSymbolNode(rowNum, prevViewIndex, _range);

			//update of dependent symbols rows
			var grid = strategyData.Grid;
			var rc = new GridRC {Row = rowNum};
			var colsCount = grid.ColumnCount;
			UpdateInfSymbolsNodes(rc, grid, colsCount, symNode);

			return symNode.Index;
		}



		/// <summary>Updates the tree.
		/// Если rowsCount == 0, то все узлы удаляются.
		/// Метод использует колонку 0 из Grid стратегии.</summary>
		private void UpdateTrSymbolsNodes(Node parent, int rowsCount,
			GridRangeOwned _owned)
		{

			var prevViewIndex = -1;
			var retViewIndex = prevViewIndex;
			for (var rowNum = 0; rowNum < rowsCount; rowNum++)
			{
				retViewIndex = UpdateTrSymbolTree(rowNum, prevViewIndex, _owned);
				if (retViewIndex > -1) prevViewIndex = retViewIndex;
			}

			// prevViewIndex is the last slot used, so every child after it is stale. With 3 kept
			// nodes and 5 present, children 3 and 4 go.
			RemoveDeprecatedNodes(parent, prevViewIndex + 1, parent.Nodes.Count - 1);
		}

		/// <summary>Обновляет Inf symbols дерева в соответствии с Grid стратегии.</summary>
		private static void UpdateInfSymbolsNodes(GridRC dataRC,
			ISymbolsGrid dataGrid, int dataColumnsCount, Node parent)
		{

			//tickers 
			var prevViewIndex = -1;
			var retViewIndex = prevViewIndex;
			dataRC.Column = 1;
			while (dataRC.Column < dataColumnsCount)
			{
				retViewIndex = UpdateInfSymbolNode(parent, dataRC, prevViewIndex, dataGrid);
				if (retViewIndex > -1) prevViewIndex = retViewIndex;
				dataRC.Column++;
			}

			RemoveDeprecatedNodes(parent, prevViewIndex + 1, parent.Nodes.Count - 1);
		}

		//update signal nodes from strategy signals
		private void UpdateSignalsNodes(Node parent)
		{

			var prevViewIndex = -1;
			var retViewIndex = prevViewIndex;
			var strategySignals = strategyData.Signals;
			for (var signalId = 0; signalId < strategySignals.Count; signalId++)
			{
				retViewIndex = UpdateSignalNode(parent, signalId, prevViewIndex,
					strategySignals[signalId]);
				if (retViewIndex > -1) prevViewIndex = retViewIndex;
			}

			RemoveDeprecatedNodes(parent, prevViewIndex + 1, parent.Nodes.Count - 1);
		}

		//update one signal node
		private int UpdateSignalNode(Node parent, int signalId,
			int prevViewIndex, ISignal signal)
		{
			//special signal might be inserted from deserialization as empty (the model was not saved yet)
			if (string.IsNullOrEmpty(signal.Name)) return -1;

			PortfolioNodeSignal node;

			//node creation / retrieving
			var index = prevViewIndex + 1;
			// When the slot is past the end, a new node is appended at index, which equals Count
			// here. Otherwise the existing node at that slot is reused and relabelled.
			if (parent.Nodes == null || index > parent.Nodes.Count - 1)
			{
				node = new PortfolioNodeSignal(signal);
				parent.Nodes.Insert(index, node);
			}
			else
			{
				node = (PortfolioNodeSignal)parent.Nodes[index];

				//update resultText & checked state
				node.Text = _PortfolioExt.ReadeableName(signal);
				node.SetChecked(signal.Enabled);
			}

			// The Tag is reset on every pass because slots can move between signals when earlier
			// ones are skipped.
			node.Tag = signalId;
			return node.Index;

		}

		/// <summary>
		/// Inserts a strategy node into specified position.
		/// </summary>
		public void OnInsert(int index)
		{
			InsertStrategyNode(index);
		}

		/// <summary>
		/// Выполняет одни и те же операции как при вставке стратегии, так и при обновлении.
		/// </summary>
		private void InsertStrategyNode(int index)
		{
			strategyNode = new PortfolioNodeStrategy(strategyData);
			model.Nodes.Insert(index, strategyNode);
			model.Nodes[index].Tag = "asdge";

			symbolsListNode = new PortfolioNodeSymbolList();
			strategyNode.Nodes.Insert(0, symbolsListNode);

			signalsNode = new PortfolioNodeSignalColl();
			strategyNode.Nodes.Insert(1, signalsNode);
		}

		/// <summary>удаляет дочерние ноды, начиная с from, до конца</summary>
		private static void RemoveDeprecatedNodes(Node parent, int from, int to)
		{
			// from is at most Count, so an empty range returns here. The to argument is ignored,
			// and removal always runs to the last child.
			if (from >= parent.Nodes.Count) return;
			RemoveChildNodesRange(parent, from, parent.Nodes.Count - 1);
		}

		/// <summary>удаляет дочерние ноды в выделенном диапазоне с конца</summary>
		private static void RemoveChildNodesRange(Node _parent, int from, int to)
		{
			// Removing from the end keeps lower indices valid while the loop runs.
			for (var i = to; i >= from; i--)
				_parent.Nodes.RemoveAt(i);
		}

		/// <summary>
		/// Обновляет целиком стратегию
		/// </summary>
		private void UpdateStrategyNode(GridRangeOwned _owned)
		{
			var viewIndex = mapper.StrategyNodeIdByStrategyId(_owned.ID);

			// A strategy whose view index is beyond the current nodes is treated as new and
			// inserted. Otherwise its cached child nodes are re-read from the tree.
			if (model.Nodes == null || viewIndex > model.Nodes.Count - 1)
				InsertStrategyNode(viewIndex);
			else
			{
				strategyNode = model.Nodes[viewIndex];
				symbolsListNode = strategyNode.Nodes[0];
				signalsNode = strategyNode.Nodes[1];
			}

			var node = model.Nodes[viewIndex] as PortfolioNodeStrategy;
			node.Update(strategyData);
		}

		/// <summary>Создает или обновляет существующую ноду в дереве порфтеля.
		/// Обновляется тикер для входного и выходного символа, а колнки нужно обновлять при переборе нод.</summary>
		private Node UpdateTrSymbolNode(int rowNum, int prevViewIndex, GridRangeOwned _owned)
		{
			Node symNode;
			var viewIndex = prevViewIndex + 1;
			// The text and instrument are refreshed only when the changed range starts at column
			// 0. Otherwise the node already at the slot is reused as it is, so that slot must
			// exist.
			if (_owned.Range.From.Column == 0)// it is necessary to update symbol text
			{
				symbolsListNode = model.Nodes[mapper.StrategyNodeIdByStrategyId(_owned.ID)].
					Nodes[0];
				var txt = strategyData.Grid.Strings[rowNum, 0];
				if (symbolsListNode.Nodes == null || viewIndex > symbolsListNode.Nodes.Count - 1)
				{
					var instr = strategyData.Grid.Symbols[rowNum, 0];
					symNode = new PortfolioNodeTradeableSymbol(instr, txt);
					symbolsListNode.Nodes.Insert(viewIndex, symNode);
				}
				else
				{
					symNode = symbolsListNode.Nodes[viewIndex];
					(symNode as PortfolioNodeTradeableSymbol).InstrumentData =
						strategyData.Grid.Symbols[rowNum, 0];
					symNode.Text = txt;
				}
			}
			else
				symNode = symbolsListNode.Nodes[viewIndex];

			// The Tag maps the node back to its grid row, which the empty-row check above compares
			// against.
			symNode.Tag = rowNum;
			return symNode;
		}

		private static bool IsStrategyDataRowEmpty(ISymbolsGrid _grid, int _rowNum)
		{
			return string.IsNullOrEmpty(_grid.Strings[_rowNum, 0]);
		}

		private static int UpdateInfSymbolNode(Node _trSymbolNode,
			GridRC infSymbolRC, int prevViewIndex, ISymbolsGrid dataGrid)
		{

			var txt = dataGrid.Strings[infSymbolRC];
			if (string.IsNullOrEmpty(txt)) return -1;

			var viewIndex = prevViewIndex + 1;

			Node symNode;
			if (_trSymbolNode.Nodes == null || viewIndex > _trSymbolNode.Nodes.Count - 1)
			{
				var instr = dataGrid.Symbols[infSymbolRC];
				symNode = new PortfolioNodeInfoSymbol(instr, txt);
				_trSymbolNode.Nodes.Insert(viewIndex, symNode);
			}
			else
			{
				symNode = _trSymbolNode.Nodes[viewIndex];
				(symNode as PortfolioNodeInfoSymbol).InstrumentData =
					dataGrid.Symbols[infSymbolRC];
				symNode.Text = txt;
			}

			symNode.Tag = infSymbolRC.Column;
			return symNode.Index;
		}
	}
}
