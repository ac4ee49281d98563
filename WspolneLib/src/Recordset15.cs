/*
 * Declares the managed view of a COM recordset interface so .NET code can open, move through, edit
 * and page a set of records held by a COM object. Nothing here is implemented in managed code:
 * every accessor and method is InternalCall, so the runtime forwards each call to the COM object.
 * Calls go either through the dual interface's vtable or through IDispatch using the member's
 * DispId. Members inherited from _ADO come first. The vtable is built from declaration order, so
 * reordering, adding or removing members here moves later calls onto the wrong COM slots.
 * Referenced types such as Fields, Properties and the enums are tied to their COM names through
 * ComAliasName.
 */
namespace WspolneLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// COM interface WspolneLib.Recordset15
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("0000050E-0000-0010-8000-00AA006D2EA4")]
    public interface Recordset15 : _ADO {
        [DispId(500)]
        Properties Properties {
            // The getter hands back a COM interface pointer rather than a VARIANT, so callers
            // receive a typed Properties object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(500)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Get and set both use the PositionEnum_Param alias, so a value read here has the same
        /// managed type that the setter accepts.
        /// </summary>
        [DispId(1000)]
        [ComAliasName("WspolneLib.PositionEnum_Param")]
        PositionEnum_Param AbsolutePosition {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1000)]
            [return: ComAliasName("WspolneLib.PositionEnum_Param")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1000)]
            [param: In]
            [param: ComAliasName("WspolneLib.PositionEnum_Param")]
            set;
        }
        /// <summary>
        /// Only the accessors carry DispId 1001. The setter marshals its argument as IDispatch, so
        /// it accepts object references only.
        /// </summary>
        object ActiveConnection {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1001)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1001)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// SpecialName marks this as the by-value put for DispId 1001. It passes any value as a
        /// VARIANT, which is the route for non-object values such as a string that the IDispatch
        /// setter above cannot take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1001)]
        void let_ActiveConnection([In] [MarshalAs(UnmanagedType.Struct)] object pvar);
        /// <summary>
        /// BOF and EOF are read-only and have no setter here.
        /// </summary>
        [DispId(1002)]
        bool BOF {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1002)]
            get;
        }
        [DispId(1003)]
        object Bookmark {
            // Bookmark is marshalled as a VARIANT in both directions, so the getter and setter
            // exchange the same managed type.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1003)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1003)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(1004)]
        int CacheSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1004)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1004)]
            [param: In]
            set;
        }
        [ComAliasName("WspolneLib.CursorTypeEnum")]
        [DispId(1005)]
        CursorTypeEnum CursorType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1005)]
            [return: ComAliasName("WspolneLib.CursorTypeEnum")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1005)]
            [param: In]
            [param: ComAliasName("WspolneLib.CursorTypeEnum")]
            set;
        }
        [DispId(1006)]
        bool EOF {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1006)]
            get;
        }
        /// <summary>
        /// DispId 0 makes Fields the default member for late-bound callers, so indexing the
        /// recordset by dispatch reaches this collection.
        /// </summary>
        [DispId(0)]
        Fields Fields {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [ComAliasName("WspolneLib.LockTypeEnum")]
        [DispId(1008)]
        LockTypeEnum LockType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1008)]
            [return: ComAliasName("WspolneLib.LockTypeEnum")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1008)]
            [param: In]
            [param: ComAliasName("WspolneLib.LockTypeEnum")]
            set;
        }
        /// <summary>
        /// The COM alias is ADO_LONGPTR, but the managed type is int. MaxRecords, RecordCount,
        /// PageCount, Move's NumRecords and Find's SkipRecords are therefore all seen as 32-bit
        /// values here.
        /// </summary>
        [DispId(1009)]
        [ComAliasName("WspolneLib.ADO_LONGPTR")]
        int MaxRecords {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1009)]
            [return: ComAliasName("WspolneLib.ADO_LONGPTR")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1009)]
            [param: In]
            [param: ComAliasName("WspolneLib.ADO_LONGPTR")]
            set;
        }
        /// <summary>
        /// RecordCount is read-only and has no setter.
        /// </summary>
        [DispId(1010)]
        [ComAliasName("WspolneLib.ADO_LONGPTR")]
        int RecordCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1010)]
            [return: ComAliasName("WspolneLib.ADO_LONGPTR")]
            get;
        }
        /// <summary>
        /// Source follows the same split as ActiveConnection. The setter takes an IDispatch object
        /// reference, while let_Source below takes a text value.
        /// </summary>
        object Source {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1011)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1011)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// This puts Source by value under the same DispId 1011, marshalling the argument as a BSTR
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1011)]
        void let_Source([In] [MarshalAs(UnmanagedType.BStr)] string pvSource);
        /// <summary>
        /// Both arguments are optional VARIANTs, so AddNew can be called with no arguments, with a
        /// field list only, or with fields and values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1012)]
        void AddNew([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object FieldList, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Values);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1013)]
        void CancelUpdate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1014)]
        void Close();
        /// <summary>
        /// The default here is adAffectCurrent, unlike UpdateBatch, CancelBatch and _xResync, which
        /// default to adAffectAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1015)]
        void Delete([In] [ComAliasName("WspolneLib.AffectEnum")] AffectEnum AffectRecords = AffectEnum.adAffectCurrent);
        /// <summary>
        /// If Rows is omitted, -1 is passed. The result comes back as a single VARIANT object that
        /// the caller must cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1016)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetRows([In] [Optional] [DefaultParameterValue(-1)] int Rows, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Start, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Fields);
        /// <summary>
        /// NumRecords is required and Start is an optional VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1017)]
        void Move([In] [ComAliasName("WspolneLib.ADO_LONGPTR")] int NumRecords, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Start);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1018)]
        void MoveNext();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1019)]
        void MovePrevious();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1020)]
        void MoveFirst();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1021)]
        void MoveLast();
        /// <summary>
        /// Every argument can be left out. Source and ActiveConnection then go as omitted VARIANTs,
        /// the cursor and lock types as their Unspecified members, and Options as -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1022)]
        void Open([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Source, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ActiveConnection, [In] [ComAliasName("WspolneLib.CursorTypeEnum")] CursorTypeEnum CursorType = CursorTypeEnum.adOpenUnspecified, [In] [ComAliasName("WspolneLib.LockTypeEnum")] LockTypeEnum LockType = LockTypeEnum.adLockUnspecified, [In] int Options = -1);
        /// <summary>
        /// Options defaults to -1, the same default Open uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1023)]
        void Requery([In] int Options = -1);
        /// <summary>
        /// FHidden keeps this method out of type browsers, but it still occupies its vtable slot,
        /// so it must stay in this position even if it is never called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(1610809378)]
        void _xResync([In] [ComAliasName("WspolneLib.AffectEnum")] AffectEnum AffectRecords = AffectEnum.adAffectAll);
        /// <summary>
        /// Fields and Values are optional VARIANTs, mirroring AddNew.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1025)]
        void Update([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Fields, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Values);
        /// <summary>
        /// AbsolutePage uses the same PositionEnum_Param alias as AbsolutePosition, so reading and
        /// writing pages works like reading and writing positions.
        /// </summary>
        [DispId(1047)]
        [ComAliasName("WspolneLib.PositionEnum_Param")]
        PositionEnum_Param AbsolutePage {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1047)]
            [return: ComAliasName("WspolneLib.PositionEnum_Param")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1047)]
            [param: In]
            [param: ComAliasName("WspolneLib.PositionEnum_Param")]
            set;
        }
        /// <summary>
        /// EditMode is read-only and has no setter.
        /// </summary>
        [DispId(1026)]
        [ComAliasName("WspolneLib.EditModeEnum")]
        EditModeEnum EditMode {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1026)]
            [return: ComAliasName("WspolneLib.EditModeEnum")]
            get;
        }
        /// <summary>
        /// Filter travels as a VARIANT in both directions, whereas Sort below is a plain BSTR
        /// string.
        /// </summary>
        [DispId(1030)]
        object Filter {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1030)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1030)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// PageCount is read-only and has no setter.
        /// </summary>
        [ComAliasName("WspolneLib.ADO_LONGPTR")]
        [DispId(1050)]
        int PageCount {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1050)]
            [return: ComAliasName("WspolneLib.ADO_LONGPTR")]
            get;
        }
        [DispId(1048)]
        int PageSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1048)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1048)]
            [param: In]
            set;
        }
        [DispId(1031)]
        string Sort {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1031)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1031)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Status and State are read-only ints with no enum alias, so callers compare them against
        /// raw values.
        /// </summary>
        [DispId(1029)]
        int Status {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1029)]
            get;
        }
        [DispId(1054)]
        int State {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1054)]
            get;
        }
        /// <summary>
        /// This is hidden like _xResync and returns a new _Recordset interface pointer. Its slot
        /// must also be kept in order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809392)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Recordset _xClone();
        /// <summary>
        /// UpdateBatch and CancelBatch both default to adAffectAll when no argument is given.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1035)]
        void UpdateBatch([In] [ComAliasName("WspolneLib.AffectEnum")] AffectEnum AffectRecords = AffectEnum.adAffectAll);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1049)]
        void CancelBatch([In] [ComAliasName("WspolneLib.AffectEnum")] AffectEnum AffectRecords = AffectEnum.adAffectAll);
        [DispId(1051)]
        [ComAliasName("WspolneLib.CursorLocationEnum")]
        CursorLocationEnum CursorLocation {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1051)]
            [return: ComAliasName("WspolneLib.CursorLocationEnum")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1051)]
            [param: In]
            [param: ComAliasName("WspolneLib.CursorLocationEnum")]
            set;
        }
        /// <summary>
        /// The return value is another _Recordset interface. RecordsAffected is an out VARIANT that
        /// the COM side fills in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1052)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Recordset NextRecordset([Optional] [MarshalAs(UnmanagedType.Struct)] out object RecordsAffected);
        /// <summary>
        /// This takes a single CursorOptionEnum value and reports it as a managed bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1036)]
        bool Supports([In] [ComAliasName("WspolneLib.CursorOptionEnum")] CursorOptionEnum CursorOptions);
        /// <summary>
        /// IndexerName publishes this indexer as Collect, the name languages without C# indexer
        /// syntax use. The object key and the value both cross as VARIANTs.
        /// </summary>
        [IndexerName("Collect")]
        [DispId(-8)]
        object this[[In] [MarshalAs(UnmanagedType.Struct)] object Index] {
            // The getter and setter are both marked FHidden, so the indexer is reachable by DispId
            // but not listed by type browsers.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(-8)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(-8)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(1053)]
        [ComAliasName("WspolneLib.MarshalOptionsEnum")]
        MarshalOptionsEnum MarshalOptions {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1053)]
            [return: ComAliasName("WspolneLib.MarshalOptionsEnum")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1053)]
            [param: In]
            [param: ComAliasName("WspolneLib.MarshalOptionsEnum")]
            set;
        }
        /// <summary>
        /// Only Criteria is required and is passed as a BSTR string. If omitted, SkipRecords is 0,
        /// SearchDirection is adSearchForward and Start goes as an omitted VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1058)]
        void Find([In] [MarshalAs(UnmanagedType.BStr)] string Criteria, [In] [Optional] [DefaultParameterValue(0)] [ComAliasName("WspolneLib.ADO_LONGPTR")] int SkipRecords, [In] [Optional] [DefaultParameterValue(SearchDirectionEnum.adSearchForward)] [ComAliasName("WspolneLib.SearchDirectionEnum")] SearchDirectionEnum SearchDirection, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Start);
    }
}
