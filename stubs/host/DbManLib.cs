// Stand-in for the ERP's licence manager COM library (DbManLib). There is no licence here:
// every call throws a COMException, whatever it is given.
using System.Runtime.InteropServices;

namespace DbManLib
{
    public struct LicInfo
    {
        public int lProgID;
        public int lHostLimit;
        public string bstrRightsVer;
    }

    public enum ErpSubjectState
    {
        ERPSubjectState_New,
        ERPSubjectState_Demo,
        ERPSubjectState_Registered
    }

    public interface ILicManager
    {
        void GetLicInfo(ADODB.Connection connection, string database, ref LicInfo info);
        void GetLicInfoExt(ADODB.Connection connection, string database, int progId, out int demo, out int expired, out int registered, out int valid);
        ErpSubjectState GetErpState(ADODB.Connection connection, string database);
        void GetErpHostLimits(ADODB.Connection connection, string database, int count, ref int progIds, out int hostLimit);
    }

    public class CoLicManager : ILicManager
    {
        private static COMException BrakLicencji()
        {
            return new COMException("Brak licencji.");
        }

        public void GetLicInfo(ADODB.Connection connection, string database, ref LicInfo info)
        {
            throw BrakLicencji();
        }

        public void GetLicInfoExt(ADODB.Connection connection, string database, int progId, out int demo, out int expired, out int registered, out int valid)
        {
            throw BrakLicencji();
        }

        public ErpSubjectState GetErpState(ADODB.Connection connection, string database)
        {
            throw BrakLicencji();
        }

        public void GetErpHostLimits(ADODB.Connection connection, string database, int count, ref int progIds, out int hostLimit)
        {
            throw BrakLicencji();
        }
    }
}
