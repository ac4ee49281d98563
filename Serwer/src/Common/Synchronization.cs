/*
 * Holds one static flag object whose two public booleans are shared by all code in the process.
 */
namespace Common
{
    public class Synchronization
    {
        public static ConcurrencyFlag concurrencyFlag = new ConcurrencyFlag();

        public class ConcurrencyFlag
        {
            public bool moddyfied = false;
            public bool ApplicationNotStoping = true;
        }

    }


}
