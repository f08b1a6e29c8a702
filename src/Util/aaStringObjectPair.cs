namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// A display text and the value it stands for, as combo boxes bind them (DisplayMember
    /// "DisplayString", ValueMember "Object").
    /// </summary>
    public class aaStringObjectPair
    {
        public aaStringObjectPair(string displayString, object value)
        {
            DisplayString = displayString;
            Object = value;
        }

        public string DisplayString { get; private set; }

        public object Object { get; private set; }

        public override string ToString()
        {
            return DisplayString;
        }
    }
}
