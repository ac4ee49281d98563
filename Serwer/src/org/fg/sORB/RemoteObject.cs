using System;

namespace org.fg.sORB {

  /// <summary>
  ///  Referencja obiektu zdalnego wraz z licznikiem odwołań
  /// </summary>
  public class RemoteObject {
    public Object mImplementor;
    /// <summary>
    /// This class never changes the count; callers keep it.
    /// </summary>
    public int mRefCount;
  }
}
