namespace org.fg
{
    /// <summary>
    /// Obiekt, który Deserializer tworzy po nazwie klasy i który sam czyta swoje pola ze strumienia.
    /// </summary>
    public interface FGSerializeable
    {
        void readObject(Deserializer deserializer);
    }
}
