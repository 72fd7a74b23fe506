namespace EvlaRex.Components.Data
{
    /// <summary>
    /// One entry of a <see cref="BindableValueList{T}"/>: the text shown and the value it stands for
    /// (DisplayMember "Text", ValueMember "Value").
    /// </summary>
    public class BindableValue<T>
    {
        public BindableValue(string text, T value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; private set; }

        public T Value { get; private set; }
    }
}
