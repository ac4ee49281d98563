using System;
using WspolneLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    public class InteropTests
    {
        [Fact]
        public void InterfejsyMajaIdentyfikatoryZDeklaracji()
        {
            // Each GUID must equal the one declared on its interface, since COM resolves
            // interfaces by GUID, not by name.
            Assert.Equal(new Guid("0000050E-0000-0010-8000-00AA006D2EA4"), typeof(Recordset15).GUID);
            Assert.Equal(new Guid("00000534-0000-0010-8000-00AA006D2EA4"), typeof(_ADO).GUID);
            Assert.Equal(new Guid("00000512-0000-0010-8000-00AA006D2EA4"), typeof(_Collection).GUID);
            Assert.Equal(new Guid("00000564-0000-0010-8000-00AA006D2EA4"), typeof(Fields).GUID);
            Assert.True(typeof(Recordset15).IsImport);
            Assert.True(typeof(_ADO).IsAssignableFrom(typeof(_Recordset)));
            Assert.True(typeof(_Collection).IsAssignableFrom(typeof(Properties)));
        }

        [Fact]
        public void GetWindowZwracaUchwytPrzezWskaznik()
        {
            foreach (var typ in new[] { typeof(IOleWindow), typeof(IFlgWnd), typeof(IFlgFrame), typeof(IFlgServiceView) })
                Assert.True(typ.GetMethod("GetWindow").GetParameters()[0].ParameterType.IsByRef, typ.Name);
        }
    }
}
