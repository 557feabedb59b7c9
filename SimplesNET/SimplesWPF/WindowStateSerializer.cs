using System;

namespace SimplesNET.SimplesWPF
{
    /// <summary>
    /// Keeps a window's position, size and state in the registry (see RegHelpers): under
    /// regSubPath as DWORDs named prefixName + Top, Left, Width, Height, State. Size is kept only
    /// with isResized, state only with isStateChanged.
    /// </summary>
    public abstract class WindowStateSerializer
    {
        private readonly string _regSubPath;
        private readonly string _prefixName;

        public bool IsResized { get; private set; }

        public bool IsStateChanged { get; private set; }

        public abstract int? Top { get; protected set; }

        public abstract int? Left { get; protected set; }

        public abstract int? Height { get; protected set; }

        public abstract int? Width { get; protected set; }

        public abstract TypeState? State { get; protected set; }

        protected WindowStateSerializer(string regSubPath, string prefixName, bool isResized, bool isStateChanged, bool isLoad)
        {
            _regSubPath = regSubPath;
            _prefixName = prefixName;
            IsResized = isResized;
            IsStateChanged = isStateChanged;
            if (isLoad)
                Load();
        }

        /// <summary>
        /// Reads the saved values; what was never saved stays null.
        /// </summary>
        public void Load()
        {
            Top = Read("Top");
            Left = Read("Left");
            if (IsResized)
            {
                Width = Read("Width");
                Height = Read("Height");
            }
            if (IsStateChanged)
            {
                int? state = Read("State");
                State = state.HasValue && Enum.IsDefined(typeof(TypeState), state.Value) ? (TypeState)state.Value : (TypeState?)null;
            }
        }

        public void Save()
        {
            Write("Top", Top);
            Write("Left", Left);
            if (IsResized)
            {
                Write("Width", Width);
                Write("Height", Height);
            }
            if (IsStateChanged && State.HasValue)
                Write("State", (int)State.Value);
        }

        private int? Read(string name)
        {
            int value = 0;
            return RegHelpers.ReadRegistryDWORD(_regSubPath, _prefixName + name, ref value) ? value : (int?)null;
        }

        private void Write(string name, int? value)
        {
            if (value.HasValue)
                RegHelpers.SaveRegistryDWORD(_regSubPath, _prefixName + name, value.Value);
        }
    }
}
