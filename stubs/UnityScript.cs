// Stand-in for UnityScript.Lang.Array, UnityScript's dynamic array: only what the scripts use.
namespace UnityScript.Lang
{
    public class Array
    {
        object[] items;
        public Array(params object[] items) { this.items = items; }
        public object this[int index] { get { return items[index]; } set { items[index] = value; } }
        public static implicit operator Array(System.Array values)
        {
            object[] items = new object[values.Length];
            values.CopyTo(items, 0);
            return new Array(items);
        }
    }
}
