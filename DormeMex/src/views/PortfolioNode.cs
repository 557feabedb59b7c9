/*
 * Tree nodes for the portfolio view, each holding an icon, a ModelType tag and, for some kinds,
 * the model object it shows. Strategy and signal nodes are the checkable kinds. Their CheckState
 * overrides write the tick back to the model's Enabled flag, so checking a node turns the strategy
 * or signal on or off. The list nodes for signals and instruments take fixed resource text. The
 * symbol nodes hold an Instrument that can be replaced through their property.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Aga.Controls.Tree;

using PMAdapterInterface.portfolio;

using DormeMex.Strings;
using DormeMex.Properties;


namespace DormeMex.views {

    class PortfolioNode : Node{
        private readonly Bitmap icon;
        private readonly ModelType modelType;

        /// <summary>
        /// The constructor is protected, so nodes are created only through the subclasses, each of
        /// which fixes its own ModelType.
        /// </summary>
        protected PortfolioNode(string text, Bitmap _icon, ModelType _type) : base(text)
        {
            this.icon = _icon;
            modelType = _type;
        }

        public Bitmap Icon {get{return this.icon;}}

        public ModelType ModelNodeType { get { return modelType; } }

        /// <summary>
        /// Only strategy and signal nodes have CheckState overrides that reach the model.
        /// </summary>
        public bool IsCheckable { get { return PortfolioNode.ModelType.Strategy == ModelNodeType || PortfolioNode.ModelType.Signal == ModelNodeType; } }

        /// <summary>
        /// A null node yields Empty; a non-null node must be a PortfolioNode or the cast throws
        /// InvalidCastException.
        /// </summary>
        public static ModelType NodeType(Node _node) { return (_node == null) ? ModelType.Empty : ((PortfolioNode)_node).ModelNodeType; }

        /// <summary>
        /// No node is created with Empty; it only stands for a null node in NodeType.
        /// </summary>
        public enum ModelType { Strategy, SymbolList, TrSymbol, InfSymbol, SignalList, Signal, Empty}
	}

    class PortfolioNodeStrategy : PortfolioNode
    {
        private IPortfolioStrategy m_strategyData;
        public IPortfolioStrategy StrategyData{ get{ return m_strategyData;}}

        /// <summary>
        /// Text starts empty and is filled in by Update, which the constructor calls right away.
        /// </summary>
        public PortfolioNodeStrategy(IPortfolioStrategy strategyData) : base(string.Empty, PortfolioCommon.Properties.ResourceImagesManager.strategy, ModelType.Strategy)
        {
            Update(strategyData);
        }

        /// <summary>
        /// Can be called again with another strategy object to re-point the node; text and check
        /// state are then read from it.
        /// </summary>
        public void Update(IPortfolioStrategy strategyData)
        {
            m_strategyData = strategyData;
            Text =ReadeableName;
            
            IsChecked = m_strategyData.Enabled;
        }

        /// <summary>
        /// For a strategy named "A" whose broker is "B", this gives "A (Broker: B)".
        /// </summary>
        public string ReadeableName { get { return string.Format("{0} (Broker: {1})", Name, m_strategyData.Properties.Broker); } }
        public string Name { get { return m_strategyData.Name; } }

        public override CheckState CheckState
        {
            get
            {
                return base.CheckState;
            }
            set
            {
                base.CheckState = value;
                // IsChecked is read after the base setter, so the model gets the node's resulting
                // state.
                m_strategyData.Enabled = IsChecked;
            }
        }
    }

    class PortfolioNodeSignalColl : PortfolioNode
    {
        public PortfolioNodeSignalColl() : base(ResourceStr.SignalsNodeName, Properties.ResourceImagesManager.signals, ModelType.SignalList)
        {}
    }
    
    class PortfolioNodeSignal : PortfolioNode
    {
        private ISignal m_signalData;

        public ISignal SignalData { get { return m_signalData; } }

        public PortfolioNodeSignal(ISignal signal) : base(signal.ReadeableName(), Properties.ResourceImagesManager.signal, ModelType.Signal) { 
            m_signalData = signal;
            IsChecked = signal.Enabled;
        }
        public override CheckState CheckState
        {
            get
            {
                return base.CheckState;
            }
            set
            {
                // If the signal refuses the change with InvalidOperationException, the node
                // shows the signal's state again.
                try
                {
                    base.CheckState = value;
                    m_signalData.Enabled = value == CheckState.Checked;
                }
                catch(InvalidOperationException)
                {
                    // SetChecked writes base.CheckState directly and skips this override, so
                    // restoring the display does not set the signal's Enabled again.
                    SetChecked(m_signalData.Enabled);
                }
            }
        }


        public void SetChecked(bool enabled)
        {
            base.CheckState = enabled ? CheckState.Checked : CheckState.Unchecked; 
        }

        
    }

    class PortfolioNodeSymbolList : PortfolioNode
    {
        public PortfolioNodeSymbolList() : base(ResourceStr.InstrumentsNodeName,Properties.ResourceImagesManager.symbollist, ModelType.SymbolList)
        {}

    }
    class PortfolioNodeTradeableSymbol : PortfolioNode
    {
        private Instrument _instrumentData;
        public Instrument InstrumentData { get { return _instrumentData; } set { _instrumentData = value; } }
        

        /// <summary>
        /// Takes a clone of the resource bitmap, so this node gets its own image object.
        /// </summary>
        public PortfolioNodeTradeableSymbol(Instrument instrumentData, string text) : base(text, (Bitmap)PortfolioCommon.Properties.ResourceImagesManager.symbol.Clone(), ModelType.TrSymbol)
        { _instrumentData=instrumentData; }
    }
    class PortfolioNodeInfoSymbol : PortfolioNode
    {
        private Instrument _instrumentData;
        public Instrument InstrumentData { get { return _instrumentData; } set { _instrumentData = value; } }

        public  PortfolioNodeInfoSymbol(Instrument instrumentData, string text) : base(text, Properties.ResourceImagesManager.symbolother, ModelType.InfSymbol)
     {_instrumentData=instrumentData;}
    }

}
