/*
 * Declares a COM-imported dual interface through which managed code drives a recordset object. It
 * covers opening the recordset from a source and a connection, moving a cursor over its rows,
 * reading and editing field values, filtering, sorting, paging and committing or cancelling
 * batches. No managed code runs for any member: the runtime forwards each call to the COM object,
 * and the attributes fix the dispatch identifier and the marshalling of each argument (VARIANT,
 * BSTR, IDispatch or IUnknown). The interface extends Recordset15 and re-declares most of the
 * inherited members with `new`. A COM-imported interface builds its vtable only from the members
 * it declares, in order, so the sequence of declarations here is the slot layout the object is
 * called through.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WspolneLib
{
  /// <summary>
  /// FDual with FDispatchable means the object answers both vtable calls and IDispatch calls, and
  /// FNonExtensible means it adds no members at run time. ComImport without an InterfaceType
  /// attribute binds as dual, so managed calls use the vtable: reordering, inserting or removing a
  /// member shifts every later slot and sends calls to the wrong method.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
  [ComImport]
  [Guid("0000054F-0000-0010-8000-00AA006D2EA4")]
  public interface Recordset20 : Recordset15
  {
    [DispId(500)]
    new Properties Properties { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(500)] get; }

    /// <summary>
    /// The type is the PositionEnum_Param alias rather than int, but a C# enum variable can hold
    /// values it doesn't name. A plain row position is passed by casting, for example
    /// (PositionEnum_Param)5.
    /// </summary>
    [DispId(1000)]
    [ComAliasName("WspolneLib.PositionEnum_Param")]
    new PositionEnum_Param AbsolutePosition { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: ComAliasName("WspolneLib.PositionEnum_Param")] [DispId(1000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1000)] [param: In] [param: ComAliasName("WspolneLib.PositionEnum_Param")] set; }

    /// <summary>
    /// The getter returns a VARIANT, but the setter marshals its argument as IDispatch, so it only
    /// fits a COM dispatch object. Any other value, such as text, has to go through
    /// let_ActiveConnection below.
    /// </summary>
    object ActiveConnection { [DispId(1001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)] [DispId(1001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

    /// <summary>
    /// SpecialName and the shared DispId 1001 pair this with the ActiveConnection property as its
    /// by-value assignment. The argument travels as a VARIANT, so a string or another plain value
    /// can be assigned here where the IDispatch setter would not take it.
    /// </summary>
    [SpecialName]
    [DispId(1001)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void let_ActiveConnection([In] [MarshalAs(UnmanagedType.Struct)] object pvar);

    [DispId(1002)]
    new bool BOF { [DispId(1002)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// Bookmark is a VARIANT in both directions. A value read here can be kept and assigned back
    /// later to return to that row, or handed to CompareBookmarks or to the Start argument of Move,
    /// GetRows and Find.
    /// </summary>
    [DispId(1003)]
    object Bookmark { [DispId(1003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(1003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

    [DispId(1004)]
    new int CacheSize { [DispId(1004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(1004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

    [DispId(1005)]
    [ComAliasName("WspolneLib.CursorTypeEnum")]
    new CursorTypeEnum CursorType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: ComAliasName("WspolneLib.CursorTypeEnum")] [DispId(1005)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1005)] [param: In] [param: ComAliasName("WspolneLib.CursorTypeEnum")] set; }

    [DispId(1006)]
    new bool EOF { [DispId(1006)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// DispId 0 is the standard default-member identifier, so late-bound clients that use the
    /// recordset as a value reach Fields.
    /// </summary>
    [DispId(0)]
    new Fields Fields { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(0)] get; }

    [DispId(1008)]
    [ComAliasName("WspolneLib.LockTypeEnum")]
    new LockTypeEnum LockType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: ComAliasName("WspolneLib.LockTypeEnum")] [DispId(1008)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1008)] [param: In] [param: ComAliasName("WspolneLib.LockTypeEnum")] set; }

    /// <summary>
    /// The ADO_LONGPTR alias is mapped to a 32-bit int here, as it is for RecordCount and
    /// PageCount. Counts above int.MaxValue cannot be represented through these members.
    /// </summary>
    [DispId(1009)]
    [ComAliasName("WspolneLib.ADO_LONGPTR")]
    new int MaxRecords { [DispId(1009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: ComAliasName("WspolneLib.ADO_LONGPTR")] get; [param: In, ComAliasName("WspolneLib.ADO_LONGPTR")] [DispId(1009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

    [DispId(1010)]
    [ComAliasName("WspolneLib.ADO_LONGPTR")]
    new int RecordCount { [DispId(1010)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: ComAliasName("WspolneLib.ADO_LONGPTR")] get; }

    /// <summary>
    /// Like ActiveConnection, the setter only accepts a dispatch object, while let_Source below
    /// sends text as a BSTR.
    /// </summary>
    object Source { [DispId(1011), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)] [DispId(1011), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

    [SpecialName]
    [DispId(1011)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void let_Source([In] [MarshalAs(UnmanagedType.BStr)] string pvSource);

    /// <summary>
    /// When a caller omits an [Optional] object parameter that has no default, C# passes
    /// Type.Missing. COM interop sends that as a "parameter not found" VARIANT, which lets the
    /// object treat the argument as absent. The same holds for every optional object parameter in
    /// this interface.
    /// </summary>
    [DispId(1012)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void AddNew([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object FieldList, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Values);

    [DispId(1013)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void CancelUpdate();

    [DispId(1014)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    new void Close();

    /// <summary>
    /// If the argument is omitted, the call site supplies adAffectCurrent.
    /// </summary>
    [DispId(1015)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Delete([In, ComAliasName("WspolneLib.AffectEnum")] AffectEnum AffectRecords = AffectEnum.adAffectCurrent);

    /// <summary>
    /// Rows defaults to -1 at the call site. The result comes back as a single VARIANT, so the
    /// caller casts it to the array type it expects.
    /// </summary>
    [DispId(1016)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object GetRows([In, Optional, DefaultParameterValue(-1)] int Rows, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Start, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Fields);

    /// <summary>
    /// NumRecords is a signed 32-bit offset. Start is an optional VARIANT, typically a bookmark
    /// read from the Bookmark property.
    /// </summary>
    [DispId(1017)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    new void Move([In] [ComAliasName("WspolneLib.ADO_LONGPTR")] int NumRecords, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Start);

    [DispId(1018)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    new void MoveNext();

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1019)]
    new void MovePrevious();

    [DispId(1020)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    new void MoveFirst();

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1021)]
    new void MoveLast();

    /// <summary>
    /// Source and ActiveConnection are VARIANTs here, so either text or objects can be passed. The
    /// C# compiler writes the enum defaults and Options = -1 into the call site, so changing a
    /// default here only affects callers once they are recompiled.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1022)]
    new void Open([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Source, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ActiveConnection, [In, ComAliasName("WspolneLib.CursorTypeEnum")] CursorTypeEnum CursorType = CursorTypeEnum.adOpenUnspecified, [In, ComAliasName("WspolneLib.LockTypeEnum")] LockTypeEnum LockType = LockTypeEnum.adLockUnspecified, [In] int Options = -1);

    [DispId(1023)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    new void Requery([In] int Options = -1);

    /// <summary>
    /// FHidden only hides this member from type browsers; its vtable slot still exists. It has to
    /// stay in this position, as must _xClone and _xSave below.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1610809378)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    new void _xResync([In, ComAliasName("WspolneLib.AffectEnum")] AffectEnum AffectRecords = AffectEnum.adAffectAll);

    /// <summary>
    /// Fields and Values are optional VARIANTs. When both are omitted, the Type.Missing rule above
    /// applies to each.
    /// </summary>
    [DispId(1025)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Update([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Fields, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Values);

    /// <summary>
    /// This uses the same enum-cast convention as AbsolutePosition: a page number is passed as
    /// (PositionEnum_Param)n.
    /// </summary>
    [DispId(1047)]
    [ComAliasName("WspolneLib.PositionEnum_Param")]
    new PositionEnum_Param AbsolutePage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: ComAliasName("WspolneLib.PositionEnum_Param")] [DispId(1047)] get; [DispId(1047), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In, ComAliasName("WspolneLib.PositionEnum_Param")] set; }

    [DispId(1026)]
    [ComAliasName("WspolneLib.EditModeEnum")]
    new EditModeEnum EditMode { [DispId(1026)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: ComAliasName("WspolneLib.EditModeEnum")] get; }

    /// <summary>
    /// Filter is a VARIANT in both directions, so it can carry text criteria or another kind of
    /// value that the object accepts.
    /// </summary>
    [DispId(1030)]
    object Filter { [DispId(1030), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(1030), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

    [DispId(1050)]
    [ComAliasName("WspolneLib.ADO_LONGPTR")]
    new int PageCount { [return: ComAliasName("WspolneLib.ADO_LONGPTR")] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1050)] get; }

    [DispId(1048)]
    new int PageSize { [DispId(1048), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1048)] [param: In] set; }

    [DispId(1031)]
    new string Sort { [DispId(1031), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(1031), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

    [DispId(1029)]
    new int Status { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1029)] get; }

    [DispId(1054)]
    new int State { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1054)] get; }

    /// <summary>
    /// This is the hidden, parameterless clone slot. Callers use the visible Clone further down,
    /// which also takes a LockType.
    /// </summary>
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [DispId(1610809392)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new _Recordset _xClone();

    /// <summary>
    /// UpdateBatch and CancelBatch both default to adAffectAll, so omitting the argument covers
    /// every pending record rather than only the current one.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1035)]
    new void UpdateBatch([In, ComAliasName("WspolneLib.AffectEnum")] AffectEnum AffectRecords = AffectEnum.adAffectAll);

    [DispId(1049)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    new void CancelBatch([In, ComAliasName("WspolneLib.AffectEnum")] AffectEnum AffectRecords = AffectEnum.adAffectAll);

    [DispId(1051)]
    [ComAliasName("WspolneLib.CursorLocationEnum")]
    new CursorLocationEnum CursorLocation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: ComAliasName("WspolneLib.CursorLocationEnum")] [DispId(1051)] get; [DispId(1051), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In, ComAliasName("WspolneLib.CursorLocationEnum")] set; }

    /// <summary>
    /// RecordsAffected is an optional out VARIANT. The result is the base _Recordset interface, not
    /// Recordset20, so a caller that needs the members declared here must cast it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1052)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new _Recordset NextRecordset([MarshalAs(UnmanagedType.Struct), Optional] out object RecordsAffected);

    /// <summary>
    /// The argument is a CursorOptionEnum value, and the call returns true or false for it.
    /// </summary>
    [DispId(1036)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    new bool Supports([In, ComAliasName("WspolneLib.CursorOptionEnum")] CursorOptionEnum CursorOptions);

    /// <summary>
    /// IndexerName renames the indexer's accessors to get_Collect and set_Collect, and FHidden
    /// keeps them out of browsers. The key is a VARIANT, so either a column name or an ordinal can
    /// be passed, and values are read and written as VARIANTs.
    /// </summary>
    [DispId(-8)]
    [IndexerName("Collect")]
    object this[[MarshalAs(UnmanagedType.Struct), In] object Index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [DispId(-8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [TypeLibFunc(TypeLibFuncFlags.FHidden)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] [DispId(-8)] set; }

    [DispId(1053)]
    [ComAliasName("WspolneLib.MarshalOptionsEnum")]
    new MarshalOptionsEnum MarshalOptions { [DispId(1053)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: ComAliasName("WspolneLib.MarshalOptionsEnum")] get; [DispId(1053), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In, ComAliasName("WspolneLib.MarshalOptionsEnum")] set; }

    /// <summary>
    /// If omitted, SkipRecords defaults to 0 and SearchDirection to adSearchForward. Criteria is
    /// required, and Start follows the Type.Missing rule for optional objects.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(1058)]
    new void Find([In] [MarshalAs(UnmanagedType.BStr)] string Criteria, [In] [Optional] [DefaultParameterValue(0)] [ComAliasName("WspolneLib.ADO_LONGPTR")] int SkipRecords, [In] [Optional] [DefaultParameterValue(SearchDirectionEnum.adSearchForward)] [ComAliasName("WspolneLib.SearchDirectionEnum")] SearchDirectionEnum SearchDirection, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Start);

    [DispId(1055)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    new void Cancel();

    /// <summary>
    /// DataSource is marshalled as IUnknown in both directions, so any COM object can be passed,
    /// not only one with a dispatch interface.
    /// </summary>
    [DispId(1056)]
    object DataSource { [DispId(1056), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] [DispId(1056), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

    /// <summary>
    /// FileName is an optional string with no default, so an omitted value arrives as a null BSTR.
    /// PersistFormat defaults to adPersistADTG.
    /// </summary>
    [DispId(1610874883)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    new void _xSave([In] [Optional] [MarshalAs(UnmanagedType.BStr)] string FileName, [In, ComAliasName("WspolneLib.PersistFormatEnum")] PersistFormatEnum PersistFormat = PersistFormatEnum.adPersistADTG);

    /// <summary>
    /// This property is read-only and returns the object as an IDispatch.
    /// </summary>
    [DispId(1061)]
    new object ActiveCommand { [DispId(1061), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(1063)]
    new bool StayInSync { [DispId(1063), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [DispId(1063), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

    /// <summary>
    /// If omitted, StringFormat defaults to adClipString and NumRows to -1. The three delimiter
    /// strings are [Optional] without a default, so C# passes null for each, and they reach the
    /// object as null BSTRs.
    /// </summary>
    [DispId(1062)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetString([In, ComAliasName("WspolneLib.StringFormatEnum"), DefaultParameterValue(StringFormatEnum.adClipString), Optional] StringFormatEnum StringFormat, [In, Optional, DefaultParameterValue(-1)] int NumRows, [In, Optional, MarshalAs(UnmanagedType.BStr)] string ColumnDelimeter, [In, Optional, MarshalAs(UnmanagedType.BStr)] string RowDelimeter, [In, Optional, MarshalAs(UnmanagedType.BStr)] string NullExpr);

    [DispId(1064)]
    string DataMember { [DispId(1064), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1064), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// Both bookmarks travel as VARIANTs, normally values read from the Bookmark property. The
    /// outcome comes back as a CompareEnum.
    /// </summary>
    [DispId(1065)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: ComAliasName("WspolneLib.CompareEnum")]
    new CompareEnum CompareBookmarks([In] [MarshalAs(UnmanagedType.Struct)] object Bookmark1, [In] [MarshalAs(UnmanagedType.Struct)] object Bookmark2);

    /// <summary>
    /// LockType defaults to adLockUnspecified at the call site. The result is typed as the base
    /// _Recordset interface, as with NextRecordset.
    /// </summary>
    [DispId(1034)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new _Recordset Clone([In, ComAliasName("WspolneLib.LockTypeEnum")] LockTypeEnum LockType = LockTypeEnum.adLockUnspecified);

    /// <summary>
    /// Both arguments are optional: AffectRecords defaults to adAffectAll and ResyncValues to
    /// adResyncAllValues, so a bare Resync() covers every record and every value.
    /// </summary>
    [DispId(1024)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    new void Resync([In, ComAliasName("WspolneLib.AffectEnum")] AffectEnum AffectRecords = AffectEnum.adAffectAll, [In, ComAliasName("WspolneLib.ResyncEnum")] ResyncEnum ResyncValues = ResyncEnum.adResyncAllValues);
  }
}
