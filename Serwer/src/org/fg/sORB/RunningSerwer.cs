/*
 * Holds one flag telling whether the application server is running, starting as false.
 */
namespace org.fg.sORB {
  /// <summary>
  ///  Stan działania serwera aplikacji
  /// </summary>
  public class RunningSerwer {

    private bool isRunning;

    public bool IsRunning {
      get {
        return isRunning;
      }
      set {
        isRunning = value;
      }
    }

    public RunningSerwer() {
      this.IsRunning = false;
    }
  }
}
