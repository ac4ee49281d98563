/*
 * Declares the COM dual interface through which managed code drives a recordset object. It opens
 * the recordset against a source and a connection, moves its cursor, reads and edits fields,
 * filters, sorts and pages it, batches updates and saves it. Calls go through a runtime-callable
 * wrapper to the COM object. They are made either early-bound through the vtable or late-bound
 * through IDispatch, using the DispId on each member. Every member repeats one from Recordset21
 * with new, because a ComImport interface gets vtable slots only for the members it declares
 * itself, so the order of declarations here fixes which native slot each call reaches.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WspolneLib
{
    /// <summary>
    /// FDual allows both vtable and IDispatch calls, and FNonExtensible marks the object as adding
    /// no dispatch members at runtime. Inserting, removing or reordering members shifts every later
    /// vtable slot and sends early-bound calls to the wrong native method.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("00000556-0000-0010-8000-00AA006D2EA4")]
    [ComImport]
    public interface _Recordset : Recordset21
    {
        /// <summary>
        /// Marshaled as an interface pointer rather than a VARIANT, so the wrapper hands back a
        /// typed Properties object.
        /// </summary>
        [DispId(500)]
        new Properties Properties
        {
            [DispId(500)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// ComAliasName only records the type library alias; the value crosses as the enum's
        /// underlying integer.
        /// </summary>
        [DispId(1000)]
        [ComAliasName("WspolneLib.PositionEnum_Param")]
        new PositionEnum_Param AbsolutePosition
        {
            [DispId(1000)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("WspolneLib.PositionEnum_Param")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1000)]
            [param: In]
            [param: ComAliasName("WspolneLib.PositionEnum_Param")]
            set;
        }
        /// <summary>
        /// The DispId sits only on the accessors. The getter returns a VARIANT, but the setter
        /// marshals its argument as IDispatch, so it accepts only an object reference; a non-object
        /// value such as a string has to go through let_ActiveConnection.
        /// </summary>
        new object ActiveConnection
        {
            [DispId(1001)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(1001)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// SpecialName and the shared DispId 1001 make this the by-value put of ActiveConnection,
        /// passing any object as a VARIANT, while the C# setter above is the by-reference put of
        /// the same property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1001)]
        new void let_ActiveConnection([In] [MarshalAs(UnmanagedType.Struct)] object pvar);

        /// <summary>
        /// In COM interop, bool defaults to VARIANT_BOOL marshaling; BOF, like EOF, has a getter
        /// only.
        /// </summary>
        [DispId(1002)]
        new bool BOF
        {
            [DispId(1002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Crosses as a VARIANT in both directions with no typed wrapper, so managed callers hold a
        /// bookmark as an opaque object and pass it back unchanged, for example to
        /// CompareBookmarks.
        /// </summary>
        [DispId(1003)]
        new object Bookmark
        {
            [DispId(1003)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(1003)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [DispId(1004)]
        new int CacheSize
        {
            [DispId(1004)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1004)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(1005)]
        [ComAliasName("WspolneLib.CursorTypeEnum")]
        new CursorTypeEnum CursorType
        {
            [DispId(1005)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("WspolneLib.CursorTypeEnum")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1005)]
            [param: In]
            [param: ComAliasName("WspolneLib.CursorTypeEnum")]
            set;
        }

        /// <summary>
        /// Read-only, like BOF; the native object sets it as the cursor moves.
        /// </summary>
        [DispId(1006)]
        new bool EOF
        {
            [DispId(1006)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId 0 is the dispatch default member, so a late-bound caller that uses the recordset
        /// object as a value reaches this collection.
        /// </summary>
        [DispId(0)]
        new Fields Fields
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1008)]
        [ComAliasName("WspolneLib.LockTypeEnum")]
        new LockTypeEnum LockType
        {
            [DispId(1008)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("WspolneLib.LockTypeEnum")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1008)]
            [param: In]
            [param: ComAliasName("WspolneLib.LockTypeEnum")]
            set;
        }

        /// <summary>
        /// ADO_LONGPTR is mapped to int, so the value is exchanged as a 32-bit integer on the
        /// managed side.
        /// </summary>
        [DispId(1009)]
        [ComAliasName("WspolneLib.ADO_LONGPTR")]
        new int MaxRecords
        {
            [DispId(1009)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("WspolneLib.ADO_LONGPTR")]
            get;
            [DispId(1009)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: ComAliasName("WspolneLib.ADO_LONGPTR")]
            set;
        }

        /// <summary>
        /// Read-only, with the same 32-bit mapping as MaxRecords.
        /// </summary>
        [DispId(1010)]
        [ComAliasName("WspolneLib.ADO_LONGPTR")]
        new int RecordCount
        {
            [DispId(1010)]
            [return: ComAliasName("WspolneLib.ADO_LONGPTR")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// As with ActiveConnection, the setter accepts only an IDispatch object; a text source
        /// must be assigned with let_Source, which marshals it as a BSTR.
        /// </summary>
        new object Source
        {
            [DispId(1011)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(1011)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// By-value put for DispId 1011, sharing the property's DispId and taking a string as a
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1011)]
        new void let_Source([In] [MarshalAs(UnmanagedType.BStr)] string pvSource);

        /// <summary>
        /// When a C# caller omits an [Optional] object parameter, the compiler passes Type.Missing,
        /// which the marshaler sends as the missing-argument VARIANT.
        /// </summary>
        [DispId(1012)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void AddNew([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object FieldList, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Values);

        [DispId(1013)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void CancelUpdate();

        [DispId(1014)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Close();

        /// <summary>
        /// The default enum value is compiled into each call site that omits the argument, not
        /// resolved on the native side.
        /// </summary>
        [DispId(1015)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Delete([In] [ComAliasName("WspolneLib.AffectEnum")] AffectEnum AffectRecords = AffectEnum.adAffectCurrent);

        /// <summary>
        /// Omitting Rows makes the caller pass -1. The result comes back as an untyped VARIANT
        /// object, which the caller must cast itself.
        /// </summary>
        [DispId(1016)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetRows([In] [Optional] [DefaultParameterValue(-1)] int Rows, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Start, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Fields);

        /// <summary>
        /// NumRecords is required and uses the 32-bit ADO_LONGPTR mapping; Start is an optional
        /// VARIANT.
        /// </summary>
        [DispId(1017)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Move([In] [ComAliasName("WspolneLib.ADO_LONGPTR")] int NumRecords, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Start);

        /// <summary>
        /// No PreserveSig is set here, so a failing HRESULT from any of these cursor moves surfaces
        /// as a managed exception rather than a return code.
        /// </summary>
        [DispId(1018)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void MoveNext();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1019)]
        new void MovePrevious();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1020)]
        new void MoveFirst();

        [DispId(1021)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void MoveLast();

        /// <summary>
        /// Unlike the property setters, Source and ActiveConnection here are VARIANT parameters, so
        /// a string or an object can be passed directly. Omitted cursor type, lock type and Options
        /// take the defaults shown.
        /// </summary>
        [DispId(1022)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Open([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Source, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ActiveConnection, [In] [ComAliasName("WspolneLib.CursorTypeEnum")] CursorTypeEnum CursorType = CursorTypeEnum.adOpenUnspecified, [In] [ComAliasName("WspolneLib.LockTypeEnum")] LockTypeEnum LockType = LockTypeEnum.adLockUnspecified, [In] int Options = -1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1023)]
        new void Requery([In] int Options = -1);

        /// <summary>
        /// Hidden from type library browsers and given a large DispId. It still occupies its vtable
        /// slot, so removing it would shift every later member; the visible Resync below adds a
        /// ResyncValues argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809378)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        new void _xResync([In] [ComAliasName("WspolneLib.AffectEnum")] AffectEnum AffectRecords = AffectEnum.adAffectAll);

        /// <summary>
        /// Both arguments are optional VARIANTs and are passed as missing when omitted.
        /// </summary>
        [DispId(1025)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Update([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Fields, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Values);

        /// <summary>
        /// Shares the PositionEnum_Param alias with AbsolutePosition, so it crosses as the same
        /// integer type.
        /// </summary>
        [DispId(1047)]
        [ComAliasName("WspolneLib.PositionEnum_Param")]
        new PositionEnum_Param AbsolutePage
        {
            [DispId(1047)]
            [return: ComAliasName("WspolneLib.PositionEnum_Param")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1047)]
            [param: In]
            [param: ComAliasName("WspolneLib.PositionEnum_Param")]
            set;
        }

        /// <summary>
        /// Read-only.
        /// </summary>
        [DispId(1026)]
        [ComAliasName("WspolneLib.EditModeEnum")]
        new EditModeEnum EditMode
        {
            [DispId(1026)]
            [return: ComAliasName("WspolneLib.EditModeEnum")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// A VARIANT in both directions, unlike Sort, which is restricted to a BSTR.
        /// </summary>
        [DispId(1030)]
        new object Filter
        {
            [DispId(1030)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(1030)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Read-only; it is paired with the settable PageSize below.
        /// </summary>
        [DispId(1050)]
        [ComAliasName("WspolneLib.ADO_LONGPTR")]
        new int PageCount
        {
            [DispId(1050)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("WspolneLib.ADO_LONGPTR")]
            get;
        }

        [DispId(1048)]
        new int PageSize
        {
            [DispId(1048)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1048)]
            [param: In]
            set;
        }

        /// <summary>
        /// Marshaled as a BSTR each way.
        /// </summary>
        [DispId(1031)]
        new string Sort
        {
            [DispId(1031)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1031)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Exposed as a raw int with no enum alias, as is State, so callers compare against integer
        /// values.
        /// </summary>
        [DispId(1029)]
        new int Status
        {
            [DispId(1029)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1054)]
        new int State
        {
            [DispId(1054)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Hidden and kept for its vtable slot, like _xResync; the visible Clone below takes a
        /// LockType argument.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809392)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new _Recordset _xClone();

        /// <summary>
        /// Defaults to adAffectAll when the argument is omitted, as does CancelBatch.
        /// </summary>
        [DispId(1035)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void UpdateBatch([In] [ComAliasName("WspolneLib.AffectEnum")] AffectEnum AffectRecords = AffectEnum.adAffectAll);

        [DispId(1049)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void CancelBatch([In] [ComAliasName("WspolneLib.AffectEnum")] AffectEnum AffectRecords = AffectEnum.adAffectAll);

        /// <summary>
        /// Get and set both use the CursorLocationEnum alias.
        /// </summary>
        [DispId(1051)]
        [ComAliasName("WspolneLib.CursorLocationEnum")]
        new CursorLocationEnum CursorLocation
        {
            [DispId(1051)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("WspolneLib.CursorLocationEnum")]
            get;
            [DispId(1051)]
            [param: ComAliasName("WspolneLib.CursorLocationEnum")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns another _Recordset interface. RecordsAffected is an out VARIANT marked Optional.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1052)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new _Recordset NextRecordset([Optional] [MarshalAs(UnmanagedType.Struct)] out object RecordsAffected);

        /// <summary>
        /// The bool result is marshaled as VARIANT_BOOL under the COM interop default.
        /// </summary>
        [DispId(1036)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new bool Supports([In] [ComAliasName("WspolneLib.CursorOptionEnum")] CursorOptionEnum CursorOptions);

        /// <summary>
        /// DispId -8 and IndexerName("Collect") make the accessors compile as get_Collect and
        /// set_Collect. They are hidden in the type library, and the index is passed as any object
        /// through a VARIANT.
        /// </summary>
        [DispId(-8)]
        [IndexerName("Collect")]
        new object this[
            [In]
            [MarshalAs(UnmanagedType.Struct)]
            object Index]
        {
            [DispId(-8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(-8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Get and set both use the MarshalOptionsEnum alias.
        /// </summary>
        [DispId(1053)]
        [ComAliasName("WspolneLib.MarshalOptionsEnum")]
        new MarshalOptionsEnum MarshalOptions
        {
            [DispId(1053)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("WspolneLib.MarshalOptionsEnum")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: ComAliasName("WspolneLib.MarshalOptionsEnum")]
            [param: In]
            [DispId(1053)]
            set;
        }

        /// <summary>
        /// Only Criteria is required. SkipRecords defaults to 0 and SearchDirection to
        /// adSearchForward, both compiled into the caller, while Start is an optional VARIANT.
        /// </summary>
        [DispId(1058)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Find([In] [MarshalAs(UnmanagedType.BStr)] string Criteria, [In] [Optional] [DefaultParameterValue(0)] [ComAliasName("WspolneLib.ADO_LONGPTR")] int SkipRecords, [In] [Optional] [ComAliasName("WspolneLib.SearchDirectionEnum")] [DefaultParameterValue(SearchDirectionEnum.adSearchForward)] SearchDirectionEnum SearchDirection, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Start);

        /// <summary>
        /// Takes no arguments; like the other calls, a failing HRESULT becomes a managed exception.
        /// </summary>
        [DispId(1055)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Cancel();

        /// <summary>
        /// Marshaled as IUnknown in both directions, so any COM object can be assigned, not only
        /// dispatch objects.
        /// </summary>
        [DispId(1056)]
        new object DataSource
        {
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [DispId(1056)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1056)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Hidden and kept for its slot, like the other _x members. It takes a BSTR file name,
        /// whereas the visible Save below takes a VARIANT destination.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(1610874883)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void _xSave([In] [Optional] [MarshalAs(UnmanagedType.BStr)] string FileName, [In] [ComAliasName("WspolneLib.PersistFormatEnum")] PersistFormatEnum PersistFormat = PersistFormatEnum.adPersistADTG);

        /// <summary>
        /// Read-only; the native object is returned as an IDispatch reference.
        /// </summary>
        [DispId(1061)]
        new object ActiveCommand
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(1061)]
            get;
        }

        /// <summary>
        /// Marshaled as VARIANT_BOOL in both directions.
        /// </summary>
        [DispId(1063)]
        new bool StayInSync
        {
            [DispId(1063)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1063)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Every parameter is optional. StringFormat defaults to adClipString and NumRows to -1,
        /// and the delimiter and null-text strings cross as BSTRs; the parameter names keep the
        /// type library spelling.
        /// </summary>
        [DispId(1062)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetString([In] [Optional] [DefaultParameterValue(StringFormatEnum.adClipString)] [ComAliasName("WspolneLib.StringFormatEnum")] StringFormatEnum StringFormat, [In] [Optional] [DefaultParameterValue(-1)] int NumRows, [In] [Optional] [MarshalAs(UnmanagedType.BStr)] string ColumnDelimeter, [In] [Optional] [MarshalAs(UnmanagedType.BStr)] string RowDelimeter, [In] [Optional] [MarshalAs(UnmanagedType.BStr)] string NullExpr);

        /// <summary>
        /// Marshaled as a BSTR in both directions.
        /// </summary>
        [DispId(1064)]
        new string DataMember
        {
            [DispId(1064)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1064)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Both bookmarks cross as VARIANTs, and the result comes back as a CompareEnum value.
        /// </summary>
        [DispId(1065)]
        [return: ComAliasName("WspolneLib.CompareEnum")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new CompareEnum CompareBookmarks([In] [MarshalAs(UnmanagedType.Struct)] object Bookmark1, [In] [MarshalAs(UnmanagedType.Struct)] object Bookmark2);

        /// <summary>
        /// LockType defaults to adLockUnspecified when omitted, and the copy is returned as a new
        /// _Recordset interface.
        /// </summary>
        [DispId(1034)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new _Recordset Clone([In] [ComAliasName("WspolneLib.LockTypeEnum")] LockTypeEnum LockType = LockTypeEnum.adLockUnspecified);

        /// <summary>
        /// Both arguments have defaults, adAffectAll and adResyncAllValues, so a bare call
        /// resynchronizes with both.
        /// </summary>
        [DispId(1024)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Resync([In] [ComAliasName("WspolneLib.AffectEnum")] AffectEnum AffectRecords = AffectEnum.adAffectAll, [In] [ComAliasName("WspolneLib.ResyncEnum")] ResyncEnum ResyncValues = ResyncEnum.adResyncAllValues);

        /// <summary>
        /// KeyValues is a required VARIANT, and SeekOption defaults to adSeekFirstEQ.
        /// </summary>
        [DispId(1066)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Seek([In] [MarshalAs(UnmanagedType.Struct)] object KeyValues, [In] [ComAliasName("WspolneLib.SeekEnum")] SeekEnum SeekOption = SeekEnum.adSeekFirstEQ);

        /// <summary>
        /// A string property that has nothing to do with the Index parameter of the Collect indexer
        /// above.
        /// </summary>
        [DispId(1067)]
        new string Index
        {
            [DispId(1067)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1067)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Destination is a VARIANT, so it can carry a file name string or an object. Omitting
        /// PersistFormat selects adPersistADTG.
        /// </summary>
        [DispId(1057)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void Save([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Destination, [In] [ComAliasName("WspolneLib.PersistFormatEnum")] PersistFormatEnum PersistFormat = PersistFormatEnum.adPersistADTG);
    }
}
