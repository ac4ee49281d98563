/*
 * Declares the managed, early-bound view of a native COM recordset object, covering cursor
 * movement, field access, filtering, sorting, paging, batch updates, searching and saving. Code
 * reaches it by casting a runtime callable wrapper to this interface. Each call then goes through
 * a stub that the runtime generates. The stub converts arguments to VARIANT, BSTR or interface
 * pointers and calls the native slot. It raises a failing HRESULT as an exception, since no member
 * sets PreserveSig, and returns the [out, retval] value. Late-bound callers reach the same object
 * through IDispatch by DispId, and all state stays in the native object because the interface
 * declares no fields.
 */
namespace WspolneLib
{
    /// <summary>
    /// Binds to the COM interface with this IID, and the runtime requests it by QueryInterface with
    /// this GUID. TypeLibType combines the TypeLibTypeFlags values FDual, FNonExtensible and
    /// FDispatchable. Because the interface is dual, managed calls go through the vtable, and the
    /// runtime builds that vtable only from the members declared here, in declaration order. Every
    /// method and every accessor takes one slot, including the hidden _x members and the let_
    /// methods. Reordering, inserting or removing any of them sends calls to the wrong native
    /// function. A ComImport interface does not place its slots after those of its base, so the
    /// full slot list has to live in this declaration.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.GuidAttribute("00000555-0000-0010-8000-00AA006D2EA4")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface Recordset21 : WspolneLib.Recordset20
    {
        /// <summary>
        /// DispId 500 is what a late-bound lookup of this property resolves to. Early-bound C#
        /// calls ignore it and use the getter's slot. The native interface pointer comes back
        /// wrapped in a runtime callable wrapper typed as Properties.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(500)]
        WspolneLib.Properties Properties
        {
            // MarshalAs Interface keeps the result as a plain interface pointer rather than a
            // VARIANT, so the stub needs no VARIANT unpacking before it builds the wrapper.
            [global::System.Runtime.InteropServices.DispIdAttribute(500)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// ComAliasName only records the type library alias in metadata and does not change
        /// marshaling. The enum travels as its underlying integer, so any integer cast to
        /// PositionEnum_Param reaches the native side unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.PositionEnum_Param")]
        [global::System.Runtime.InteropServices.DispIdAttribute(1000)]
        WspolneLib.PositionEnum_Param AbsolutePosition
        {
            // The getter and setter share DispId 1000. Under IDispatch they are told apart by the
            // invoke kind (property get versus property put), and early-bound calls use their two
            // separate slots.
            [global::System.Runtime.InteropServices.DispIdAttribute(1000)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.PositionEnum_Param")]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1000)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.PositionEnum_Param")]
            set;
        }

        /// <summary>
        /// This property and let_ActiveConnection take three consecutive slots, in the order get,
        /// set, let_ActiveConnection. The getter returns a VARIANT converted to object, so the
        /// managed type of the result depends on what the native object holds.
        /// </summary>
        object ActiveConnection
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1001)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            // The setter marshals its argument as an IDispatch pointer, so the native side
            // receives an object reference. A managed string assigned here is handed over as a
            // dispatch pointer to that object, not as text.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1001)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// This carries the same DispId 1001 but marshals its argument as a VARIANT. A string
        /// arrives as a BSTR and a COM object arrives as an interface. Call it when the value to
        /// store is text rather than a connection object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        [global::System.Runtime.InteropServices.DispIdAttribute(1001)]
        void let_ActiveConnection([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pvar);

        /// <summary>
        /// A bool on a COM interface with no MarshalAs marshals as VARIANT_BOOL by default. A
        /// native -1 becomes true and 0 becomes false.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1002)]
        bool BOF
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1002)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Bookmark is a VARIANT in both directions. Its object type matches the Start parameters
        /// of GetRows, Move and Find and both parameters of CompareBookmarks, so a value read here
        /// can be passed to them unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1003)]
        object Bookmark
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1003)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1003)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// CacheSize is a plain 32-bit integer in both directions, with no alias or conversion
        /// applied by the marshaler.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1004)]
        int CacheSize
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1004)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1004)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// This uses the same enum as Open's CursorType parameter. Open defaults that parameter to
        /// adOpenUnspecified, which C# compiles into each call site that omits it.
        /// </summary>
        [global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.CursorTypeEnum")]
        [global::System.Runtime.InteropServices.DispIdAttribute(1005)]
        WspolneLib.CursorTypeEnum CursorType
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1005)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.CursorTypeEnum")]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1005)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.CursorTypeEnum")]
            set;
        }

        /// <summary>
        /// EOF marshals as VARIANT_BOOL by default, like BOF.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1006)]
        bool EOF
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1006)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId 0 is DISPID_VALUE, so a late-bound caller that invokes the object's default
        /// member reaches Fields. Early-bound C# indexing on the recordset itself goes elsewhere,
        /// as described at the indexer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0)]
        WspolneLib.Fields Fields
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(0)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// LockTypeEnum also types the LockType parameters of Open and Clone, so a value read here
        /// can be passed to either of them directly.
        /// </summary>
        [global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.LockTypeEnum")]
        [global::System.Runtime.InteropServices.DispIdAttribute(1008)]
        WspolneLib.LockTypeEnum LockType
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1008)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.LockTypeEnum")]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1008)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.LockTypeEnum")]
            set;
        }

        /// <summary>
        /// The ADO_LONGPTR alias is metadata only. The managed int fixes the marshaled width at 32
        /// bits, so values outside the int range cannot be expressed through this property. The
        /// same applies to RecordCount, PageCount, Move and Find.
        /// </summary>
        [global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.ADO_LONGPTR")]
        [global::System.Runtime.InteropServices.DispIdAttribute(1009)]
        int MaxRecords
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1009)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.ADO_LONGPTR")]
            get;
            // The [In] parameter is a 32-bit value copied to the native setter. Nothing is written
            // back after the call.
            [global::System.Runtime.InteropServices.DispIdAttribute(1009)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.ADO_LONGPTR")]
            set;
        }

        /// <summary>
        /// RecordCount is read-only and has no setter slot, so its single getter slot lies between
        /// MaxRecords' setter and Source's getter.
        /// </summary>
        [global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.ADO_LONGPTR")]
        [global::System.Runtime.InteropServices.DispIdAttribute(1010)]
        int RecordCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1010)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.ADO_LONGPTR")]
            get;
        }

        /// <summary>
        /// Source follows the same three-slot pattern as ActiveConnection: a VARIANT getter, a
        /// setter that marshals as IDispatch, and the let_Source entry that follows.
        /// </summary>
        object Source
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1011)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1011)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Unlike let_ActiveConnection, this entry takes a BSTR rather than a VARIANT, so only text
        /// can be assigned through it. A null managed string is passed as a null BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        [global::System.Runtime.InteropServices.DispIdAttribute(1011)]
        void let_Source([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pvSource);

        /// <summary>
        /// Both parameters are optional VARIANTs. When a C# caller omits them, the compiler passes
        /// Type.Missing, which the marshaler sends as a missing-argument VARIANT rather than an
        /// empty one.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1012)]
        void AddNew([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object FieldList, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Values);

        /// <summary>
        /// CancelUpdate takes no arguments. A native failure comes back as a COMException, or as a
        /// mapped exception type for well-known HRESULTs.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1013)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CancelUpdate();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1014)]
        void Close();

        /// <summary>
        /// Delete defaults to adAffectCurrent, while UpdateBatch, CancelBatch, Resync and _xResync
        /// default to adAffectAll. C# default values are baked into callers at compile time, so
        /// changing one here only takes effect after those callers are rebuilt.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1015)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Delete([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.AffectEnum")] WspolneLib.AffectEnum AffectRecords = WspolneLib.AffectEnum.adAffectCurrent);

        /// <summary>
        /// Rows carries both Optional and DefaultParameterValue(-1), so an omitted argument is sent
        /// as -1 rather than as a missing VARIANT. The result is a VARIANT, and a SAFEARRAY inside
        /// it arrives as a managed System.Array.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1016)]
        object GetRows([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int Rows, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Start, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Fields);

        /// <summary>
        /// NumRecords is required and passed as a 32-bit integer. Start is an optional VARIANT that
        /// becomes Type.Missing when omitted, and it accepts a value read from Bookmark.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1017)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Move([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.ADO_LONGPTR")] int NumRecords, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Start);

        /// <summary>
        /// MoveNext, MovePrevious, MoveFirst and MoveLast take no arguments and return nothing.
        /// Whatever they change is held in the native object and can only be observed through the
        /// other members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1018)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveNext();

        [global::System.Runtime.InteropServices.DispIdAttribute(1019)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MovePrevious();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1020)]
        void MoveFirst();

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1021)]
        void MoveLast();

        /// <summary>
        /// Here Source and ActiveConnection are VARIANTs, not IDispatch pointers, so a string and
        /// an object are both accepted. The properties' setters only pass objects, which is why
        /// they need let_ companions. CursorType, LockType and Options fall back to their compiled
        /// defaults, and Options is -1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1022)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Open([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Source, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ActiveConnection, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.CursorTypeEnum")] WspolneLib.CursorTypeEnum CursorType = WspolneLib.CursorTypeEnum.adOpenUnspecified, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.LockTypeEnum")] WspolneLib.LockTypeEnum LockType = WspolneLib.LockTypeEnum.adLockUnspecified, [global::System.Runtime.InteropServices.InAttribute()] int Options = -1);

        /// <summary>
        /// Requery uses the same Options default of -1 as Open.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1023)]
        void Requery([global::System.Runtime.InteropServices.InAttribute()] int Options = -1);

        /// <summary>
        /// TypeLibFunc FHidden keeps this out of type browsers, but it is still a live
        /// vtable slot. Resync is declared further down with DispId 1024. This entry must stay
        /// where it is so the slots after it keep their positions.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809378)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void _xResync([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.AffectEnum")] WspolneLib.AffectEnum AffectRecords = WspolneLib.AffectEnum.adAffectAll);

        /// <summary>
        /// Update has the same parameter shape as AddNew: two optional VARIANTs that default to
        /// Type.Missing when a C# caller leaves them out.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1025)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Update([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Fields, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Values);

        /// <summary>
        /// AbsolutePage shares PositionEnum_Param with AbsolutePosition, so the integer passed in
        /// either direction is the enum's underlying value.
        /// </summary>
        [global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.PositionEnum_Param")]
        [global::System.Runtime.InteropServices.DispIdAttribute(1047)]
        WspolneLib.PositionEnum_Param AbsolutePage
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1047)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.PositionEnum_Param")]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1047)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.PositionEnum_Param")]
            set;
        }

        /// <summary>
        /// EditMode is read-only. It returns EditModeEnum as its underlying integer, cast back to
        /// the enum without range checking.
        /// </summary>
        [global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.EditModeEnum")]
        [global::System.Runtime.InteropServices.DispIdAttribute(1026)]
        WspolneLib.EditModeEnum EditMode
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1026)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.EditModeEnum")]
            get;
        }

        /// <summary>
        /// Filter is a VARIANT in both directions. A string, an array or a bookmark value converts
        /// to the matching VARIANT type on the way in, and the getter returns whatever kind the
        /// native side holds.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1030)]
        object Filter
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1030)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1030)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// PageCount is read-only and 32-bit for the same reason as MaxRecords.
        /// </summary>
        [global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.ADO_LONGPTR")]
        [global::System.Runtime.InteropServices.DispIdAttribute(1050)]
        int PageCount
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1050)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.ADO_LONGPTR")]
            get;
        }

        /// <summary>
        /// PageSize is a plain int with no alias, unlike PageCount and AbsolutePage.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1048)]
        int PageSize
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1048)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1048)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Both accessors marshal Sort as a BSTR. Assigning null passes a null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1031)]
        string Sort
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1031)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1031)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Status and State are declared as plain int rather than as an enum, so callers compare
        /// them against integer values themselves.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1029)]
        int Status
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1029)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(1054)]
        int State
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1054)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Like _xResync, this hidden entry only holds a slot. Clone, declared later with DispId
        /// 1034, is the visible entry and takes a LockType argument. The result is typed as
        /// _Recordset, so casting it to Recordset21 triggers another QueryInterface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809392)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        WspolneLib._Recordset _xClone();

        /// <summary>
        /// UpdateBatch defaults AffectRecords to adAffectAll. The enum is sent as its integer
        /// value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1035)]
        void UpdateBatch([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.AffectEnum")] WspolneLib.AffectEnum AffectRecords = WspolneLib.AffectEnum.adAffectAll);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1049)]
        void CancelBatch([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.AffectEnum")] WspolneLib.AffectEnum AffectRecords = WspolneLib.AffectEnum.adAffectAll);

        /// <summary>
        /// CursorLocationEnum is a property only here and appears in no parameter list, so it
        /// cannot be supplied through Open.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1051)]
        [global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.CursorLocationEnum")]
        WspolneLib.CursorLocationEnum CursorLocation
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1051)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.CursorLocationEnum")]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1051)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.CursorLocationEnum")]
            set;
        }

        /// <summary>
        /// RecordsAffected is an out VARIANT that the native call fills in; its content is
        /// converted to object after the call returns. The returned interface pointer is wrapped as
        /// _Recordset, or becomes null if the native side returns a null pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1052)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        WspolneLib._Recordset NextRecordset([global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] out object RecordsAffected);

        /// <summary>
        /// The CursorOptionEnum argument is passed as its integer, so a combined value made with
        /// bitwise OR is sent as is. The VARIANT_BOOL result is converted to bool.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1036)]
        bool Supports([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.CursorOptionEnum")] WspolneLib.CursorOptionEnum CursorOptions);

        /// <summary>
        /// DispId -8 is DISPID_COLLECT, and both accessors are TypeLibFunc FHidden.
        /// IndexerName makes the accessors get_Collect and set_Collect, so languages that see named
        /// properties call this Collect. In C#, rs[key] binds here, not to Fields. The Index
        /// parameter is unrelated to the Index property further down; the two only share a name.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerName("Collect")]
        [global::System.Runtime.InteropServices.DispIdAttribute(-8)]
        object this[[global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Index] {
            // The hidden getter passes the key as a VARIANT and returns the stored VARIANT as
            // object.
            [global::System.Runtime.InteropServices.DispIdAttribute(-8)]
            [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            // Assigning rs[key] = value goes through this hidden put accessor, with both the key
            // and the value marshaled as VARIANTs.
            [global::System.Runtime.InteropServices.DispIdAttribute(-8)]
            [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// MarshalOptions has a getter and a setter that carry the enum as its underlying integer.
        /// Its only alias is the type library name.
        /// </summary>
        [global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.MarshalOptionsEnum")]
        [global::System.Runtime.InteropServices.DispIdAttribute(1053)]
        WspolneLib.MarshalOptionsEnum MarshalOptions
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1053)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.MarshalOptionsEnum")]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1053)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.MarshalOptionsEnum")]
            set;
        }

        /// <summary>
        /// Criteria is required and sent as a BSTR. SkipRecords defaults to 0 and SearchDirection
        /// to adSearchForward, both through DefaultParameterValue, so omitted values are sent as
        /// those numbers. An omitted Start becomes Type.Missing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1058)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Find([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Criteria, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.DefaultParameterValueAttribute(0)][global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.ADO_LONGPTR")] int SkipRecords, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.DefaultParameterValueAttribute(WspolneLib.SearchDirectionEnum.adSearchForward)][global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.SearchDirectionEnum")] WspolneLib.SearchDirectionEnum SearchDirection, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Start);

        /// <summary>
        /// Cancel takes no arguments and, like the other void members, reports failure only as an
        /// exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1055)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Cancel();

        /// <summary>
        /// Both accessors marshal DataSource as IUnknown, so any COM-visible object can be assigned
        /// without needing IDispatch. The getter's result is an untyped wrapper that callers cast
        /// themselves.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1056)]
        object DataSource
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1056)]
            get;
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1056)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// This hidden slot must keep its place. FileName is an optional string with no default, so
        /// a C# caller that omits it passes null, which is sent as a null BSTR. PersistFormat
        /// defaults to adPersistADTG.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610874883)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        void _xSave([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.PersistFormatEnum")] WspolneLib.PersistFormatEnum PersistFormat = WspolneLib.PersistFormatEnum.adPersistADTG);

        /// <summary>
        /// ActiveCommand is read-only and returned as an IDispatch-based wrapper typed object.
        /// Callers cast it, or use dynamic for late binding.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1061)]
        object ActiveCommand
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1061)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// StayInSync marshals as VARIANT_BOOL in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1063)]
        bool StayInSync
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1063)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1063)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// StringFormat defaults to adClipString and NumRows to -1. The three optional string
        /// parameters have no defaults and are sent as null BSTRs when omitted. Named arguments
        /// must use the parameter names exactly as declared, ColumnDelimeter and RowDelimeter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1062)]
        string GetString([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.DefaultParameterValueAttribute(WspolneLib.StringFormatEnum.adClipString)][global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.StringFormatEnum")] WspolneLib.StringFormatEnum StringFormat, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int NumRows, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ColumnDelimeter, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string RowDelimeter, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.OptionalAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string NullExpr);

        [global::System.Runtime.InteropServices.DispIdAttribute(1064)]
        string DataMember
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1064)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1064)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Both bookmarks are passed as VARIANTs. The result is a CompareEnum cast from the native
        /// integer, so a value outside the declared members can still appear.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1065)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.CompareEnum")]
        WspolneLib.CompareEnum CompareBookmarks([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Bookmark1, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Bookmark2);

        /// <summary>
        /// This is the visible Clone, with DispId 1034 and a LockType parameter that defaults to
        /// adLockUnspecified. The hidden _xClone slot comes earlier and must not be merged with it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1034)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        WspolneLib._Recordset Clone([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.LockTypeEnum")] WspolneLib.LockTypeEnum LockType = WspolneLib.LockTypeEnum.adLockUnspecified);

        /// <summary>
        /// A late-bound call by name reaches this two-parameter entry through DispId 1024.
        /// Early-bound calls use its own slot near the end of the list. AffectRecords defaults to
        /// adAffectAll and ResyncValues to adResyncAllValues.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1024)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Resync([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.AffectEnum")] WspolneLib.AffectEnum AffectRecords = WspolneLib.AffectEnum.adAffectAll, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.ResyncEnum")] WspolneLib.ResyncEnum ResyncValues = WspolneLib.ResyncEnum.adResyncAllValues);

        /// <summary>
        /// KeyValues is a single VARIANT, so a managed array is sent as a SAFEARRAY inside it.
        /// SeekOption defaults to adSeekFirstEQ.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1066)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Seek([global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object KeyValues, [global::System.Runtime.InteropServices.InAttribute()][global::System.Runtime.InteropServices.ComAliasNameAttribute("WspolneLib.SeekEnum")] WspolneLib.SeekEnum SeekOption = WspolneLib.SeekEnum.adSeekFirstEQ);

        /// <summary>
        /// Index is the last declared member, so its getter and setter hold the final two slots of
        /// the interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1067)]
        string Index
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1067)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1067)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
