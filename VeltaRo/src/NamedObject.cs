namespace VeltaRo
{
    using System.Xml.Serialization;
    using USBSpect;
    using VeltaRo.Properties;

    /// <summary>
    /// Convenient way of associating a name with an object.  This class is mainly convenient for, say, adding an object to a combo list whilst associating it with a user-friendly name.  
    /// The default ToString() for objects doesn't show (usually) much useful info (very questionably in fact) to the user.
    /// </summary>
    /// <typeparam name="T">The type of object to encapsulate in this class</typeparam>
    public class NamedObject<T>
    {
        public string Name { get; set; }
        public T Value { get; set; }

        public NamedObject(string name, T val)
        {
            Name = name;
            Value = val;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
