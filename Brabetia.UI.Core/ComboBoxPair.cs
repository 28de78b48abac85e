/*
 * ComboBoxPair is a generic key/value item whose ToString shows only the key. Pair only renames
 * the constructor arguments to first and second.
 */
namespace Brabetia.UI.Core
{
    /// <summary>
    /// Stavka combo box-a: Key se prikazuje, Value se bira
    /// </summary>
    public class ComboBoxPair<TKey, TValue>
    {
        public ComboBoxPair(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; set; }
        public TValue Value { get; set; }

        public override string ToString()
        {
            // A null key gives null here instead of throwing.
            return Key?.ToString();
        }
    }

    public class Pair<TFirst, TSecond> : ComboBoxPair<TFirst, TSecond>
    {
        public Pair(TFirst first, TSecond second) : base(first, second)
        {
        }
    }
}
