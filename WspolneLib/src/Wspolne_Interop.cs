/*
 * Declares managed views of COM interfaces and enumerations so that .NET code can call a native
 * host through vtable or IDispatch calls. None of the members has a managed body, and the runtime
 * routes each call to the COM object behind the reference. IOleWindow is the base of IFlgWnd, and
 * IFlgWnd is the base of both IFlgFrame and IFlgServiceView. IFlgInstance hands out the frame
 * through GetFrame, and the frame activates service views. A service view receives a window and
 * the instance in Create, and OnUpdateCmdUI hands it an IFlgCmdUI for a command. Properties and
 * Property form a dual collection of named VARIANT values.
 */
namespace WspolneLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Reflection;
    using System.Collections;

    // Type: WspolneLib.IFlgCmdUI
    [Guid("3A9140BC-E469-4837-A850-D268139ACFF9")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComConversionLoss]
    public interface IFlgCmdUI
    {
        /// <summary>
        /// fOn crosses as a plain 32-bit integer, not a bool, so the native side receives exactly
        /// the value the caller passes; the same holds for SetRadio and Enable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCheck([In] int fOn);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRadio([In] int fOn);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Enable([In] int fOn);

        /// <summary>
        /// The text is marshaled as a BSTR allocated for the call, and a null string crosses as a
        /// null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetText([In, MarshalAs(UnmanagedType.BStr)] string bstrText);

        /// <summary>
        /// ComAliasName only records the native type name; the handle comes back as a raw IntPtr,
        /// with no conversion or lifetime handling by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("WspolneLib.wireHMENU")]
        IntPtr GetMenu();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("WspolneLib.wireHMENU")]
        IntPtr GetSubMenu();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("WspolneLib.wireHWND")]
        IntPtr GetOther();

        /// <summary>
        /// The result is unsigned 32-bit, so a value above int.MaxValue turns negative if it is
        /// cast unchecked to int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetID();

        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetIndex();
    }

    // Type: WspolneLib.IFlgWnd
    [Guid("CECB0848-1B7A-4F5A-ADFA-B6979F584D13")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFlgWnd : IOleWindow
    {
        /// <summary>
        /// Inherited members must be redeclared with new, in the base order and before any new
        /// member. COM interop builds a derived interface's vtable only from the members declared
        /// on it, so leaving these out would shift every later slot and call the wrong native
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetWindow([Out, ComAliasName("WspolneLib.wireHWND")] out IntPtr phwnd);

        [MethodImpl(MethodImplOptions.InternalCall)]
        new void ContextSensitiveHelp([In] int fEnterMode);
    }

    // Type: IOleWindow
    [ComConversionLoss]
    [Guid("00000114-0000-0000-C000-000000000046")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleWindow
    {
        /// <summary>
        /// The Guid above is the standard OLE IOleWindow IID, so any native object implementing
        /// that interface can be cast to this type; phwnd is filled through an out pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetWindow([Out, ComAliasName("WspolneLib.wireHWND")] out IntPtr phwnd);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ContextSensitiveHelp([In] int fEnterMode);
    }

    // Type: WspolneLib.LockTypeEnum
    [Guid("0000051D-0000-0010-8000-00AA006D2EA4")]
    public enum LockTypeEnum : int
    {
        /// <summary>
        /// No member has the value 0, so default(LockTypeEnum) or an uninitialized field matches
        /// none of the names; -1 is the only negative value.
        /// </summary>
        adLockUnspecified = -1,
        adLockReadOnly = 1,
        adLockPessimistic = 2,
        adLockOptimistic = 3,
        adLockBatchOptimistic = 4,
    }

    // Type: WspolneLib.MarshalOptionsEnum
    [Guid("00000540-0000-0010-8000-00AA006D2EA4")]
    public enum MarshalOptionsEnum : int
    {
        /// <summary>
        /// Zero is adMarshalAll, so a default-initialized value selects that option.
        /// </summary>
        adMarshalAll = 0,
        adMarshalModifiedOnly = 1,
    }

    // Type: WspolneLib.PersistFormatEnum
    [Guid("00000548-0000-0010-8000-00AA006D2EA4")]
    public enum PersistFormatEnum : int
    {
        /// <summary>
        /// Zero is adPersistADTG, the value that a default-initialized field takes.
        /// </summary>
        adPersistADTG = 0,
        adPersistXML = 1,
    }

    // Type: WspolneLib.PositionEnum
    [Guid("00000528-0000-0010-8000-00AA006D2EA4")]
    public enum PositionEnum : int
    {
        /// <summary>
        /// Every named value is negative, so default(PositionEnum), which is 0, matches none of
        /// them.
        /// </summary>
        adPosUnknown = -1,
        adPosBOF = -2,
        adPosEOF = -3,
    }

    // Type: WspolneLib.PositionEnum_Param
    [Guid("A56187C5-D690-4037-AE32-A00EDC376AC3")]
    public enum PositionEnum_Param : int
    {
        /// <summary>
        /// The names and numbers are the same as in PositionEnum, but the type is distinct, so
        /// converting needs a cast through int; for example,
        /// (PositionEnum_Param)(int)PositionEnum.adPosEOF gives adPosEOF, -3.
        /// </summary>
        adPosUnknown = -1,
        adPosBOF = -2,
        adPosEOF = -3,
    }

    // Type: WspolneLib.Properties
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("00000504-0000-0010-8000-00AA006D2EA4")]
    [ComImport]
    public interface Properties : _Collection
    {
        /// <summary>
        /// With no InterfaceType attribute this interface is dual. The members inherited from
        /// _Collection are redeclared here in order, for the same vtable-layout reason as the new
        /// redeclarations.
        /// </summary>
        [DispId(1610743808)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743808)] get; }

        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, which lets foreach walk the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        void Refresh();

        /// <summary>
        /// DispId 0 makes this the default member for late-bound callers. Index is marshaled as a
        /// VARIANT, so a boxed int or string crosses unchanged; which kinds the collection accepts
        /// is decided on the native side.
        /// </summary>
        [DispId(0)]
        Property this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    // Type: WspolneLib.Property
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("00000503-0000-0010-8000-00AA006D2EA4")]
    [ComImport]
    [DefaultMember("Value")]
    public interface Property
    {
        /// <summary>
        /// DefaultMember and DispId 0 make Value what late-bound code reads or writes when it uses
        /// the Property object itself; both directions go through a VARIANT, so a null reference
        /// crosses as an empty VARIANT.
        /// </summary>
        [DispId(0)]
        object Value { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(1610743810)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743810)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(1610743811)]
        [ComAliasName("WspolneLib.DataTypeEnum")]
        DataTypeEnum Type { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743811)] [return: ComAliasName("WspolneLib.DataTypeEnum")] get; }

        /// <summary>
        /// Attributes is read-write as a plain int, while Name and Type have only getters.
        /// </summary>
        [DispId(1610743812)]
        int Attributes { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743812)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1610743812)] [param: In] set; }
    }

    // Type: IFlgFrame
    [Guid("DD95F89F-215B-47C6-AA41-14FC0AD5F00C")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFlgFrame : IFlgWnd
    {
        /// <summary>
        /// This is the same redeclaration as in IFlgWnd: the two IOleWindow methods stay first and
        /// the frame's own members follow in native slot order, so reordering anything below breaks
        /// calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetWindow([Out, ComAliasName("WspolneLib.wireHWND")] out IntPtr phwnd);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void ContextSensitiveHelp([In] int fEnterMode);
        
        /// <summary>
        /// hMenu is passed by reference, so the callee gets a pointer to the caller's struct rather
        /// than a handle value, unlike the bare IntPtr that IFlgCmdUI.GetMenu returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddMenu([In, ComAliasName("WspolneLib.wireHMENU")] ref _RemotableHandle hMenu);
        
        /// <summary>
        /// Two handles travel by reference as structs and the text as a BSTR; uID and style are
        /// unsigned, so a negative int constant needs an unchecked cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddToolItem([In] uint uID, [In, ComAliasName("WspolneLib.wireHBITMAP")] ref _userHBITMAP hBitmap, [In, ComAliasName("WspolneLib.wireHMENU")] ref _RemotableHandle hDropMenu, [In, MarshalAs(UnmanagedType.BStr)] string bstrText, [In] uint style);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddPaneItem([In] uint uID, [In, MarshalAs(UnmanagedType.BStr)] string bstrText, [In] uint style);
        
        /// <summary>
        /// This overload takes an existing view object, while ActivateServiceCLSID names the view
        /// only by its class id and passes vCtx as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ActivateService([In, MarshalAs(UnmanagedType.Interface)] IFlgServiceView pServiceView);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ActivateServiceCLSID([In] System.Guid clsidServiceView, [In, MarshalAs(UnmanagedType.Struct)] object vCtx);
        
        /// <summary>
        /// The view comes back as an interface reference, and a null pointer from the native side
        /// becomes a null reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFlgServiceView GetActiveService();
    }

    // Type: IFlgInstance
    [Guid("A77B4B28-58E5-46AC-9858-C4050FA96FC3")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFlgInstance
    {
        /// <summary>
        /// Methods that return void report only through the HRESULT: a failure code is thrown as an
        /// exception, and any success code, whatever its value, is discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsServiceBanned([MarshalAs(UnmanagedType.BStr)] string bstrServiceProgID);
        
        /// <summary>
        /// The IDispatch result comes back as object, so callers reach the node's members by late
        /// binding, for example through dynamic or reflection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetConfigNode([In, MarshalAs(UnmanagedType.BStr)] string bstrNode);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefreshAllServices([In] System.Guid clsid, [In, ComAliasName("WspolneLib.FlgRefreshType")] FlgRefreshType rt, [In, MarshalAs(UnmanagedType.Struct)] object vCtx);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetParam([In] uint lType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetParamFromDb([In] uint lType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void About();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Errors();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Events();
        
        /// <summary>
        /// With no MarshalAs, a bool on a COM interface method crosses as a 2-byte VARIANT_BOOL.
        /// Because of ref it is in/out: the caller's initial value is sent, and the callee may
        /// overwrite it. SupportCR works the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsDemo(ref bool pfOn);
        
        /// <summary>
        /// The marshaler converts the out BSTR to a string and frees it after the call, and the
        /// result is null if the callee leaves a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RightCheck([In] int upid, [MarshalAs(UnmanagedType.BStr)] out string pbszInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RightShowTip([In] int upid, [In, ComAliasName("WspolneLib.wireHWND")] ref _RemotableHandle hWnd);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ProgramVersionRightCheck([In] int lVerFrom, [MarshalAs(UnmanagedType.BStr)] out string pbszInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ProgramVersionRightShowTip([In] int lVerFrom, [In, ComAliasName("WspolneLib.wireHWND")] ref _RemotableHandle hWnd);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BonusVersionRightCheck([In] int lBonusId, [In] int lVerFrom, [MarshalAs(UnmanagedType.BStr)] out string pbszInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BonusVersionRightShowTip([In] int lBonusId, [In] int lVerFrom, [In, ComAliasName("WspolneLib.wireHWND")] ref _RemotableHandle hWnd);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BonusStatusShow([In] int lBonusId, [In] int lVerFrom, [In, ComAliasName("WspolneLib.wireHWND")] ref _RemotableHandle hWnd);
        
        /// <summary>
        /// ref int marshals as a pointer to a single caller-owned int. Since int is blittable the
        /// runtime pins it, so passing ref ids[0] with ids.Length as lBonusCnt gives the native
        /// side the start of the array's contiguous elements. BonusStatusShowEx takes the same
        /// pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BonusVersionRightShowTipEx([In] ref int arrBonusIds, [In] int lBonusCnt, [In] int lVerFrom, [In, ComAliasName("WspolneLib.wireHWND")] ref _RemotableHandle hWnd);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BonusStatusShowEx([In] ref int arrBonusIds, [In] int lBonusCnt, [In] int lVerFrom, [In, ComAliasName("WspolneLib.wireHWND")] ref _RemotableHandle hWnd);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowInfoTipOnPoint([In, MarshalAs(UnmanagedType.BStr)] string bstrInfoTitle, [In, MarshalAs(UnmanagedType.BStr)] string bstrInfoText, [In] int x, [In] int y);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowInfoTip([In, MarshalAs(UnmanagedType.BStr)] string bstrInfoTitle, [In, MarshalAs(UnmanagedType.BStr)] string bstrInfoText, [In, ComAliasName("WspolneLib.wireHWND")] ref _RemotableHandle hCtrlWnd);
        
        /// <summary>
        /// GetInfoObject takes the same three arguments, both objects as VARIANTs, but returns a
        /// VARIANT result instead of nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowInfoObject([In, MarshalAs(UnmanagedType.Struct)] object vObjectGT, [In, MarshalAs(UnmanagedType.Struct)] object vCtx, uint flags);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetInfoObject([In, MarshalAs(UnmanagedType.Struct)] object vObjectGT, [In, MarshalAs(UnmanagedType.Struct)] object vCtx, [In] uint flags);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void News([In, MarshalAs(UnmanagedType.BStr)] string bstrNewsTitle, [In, MarshalAs(UnmanagedType.BStr)] string bstrNewsText);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MonitorStart();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MonitorStop();
        
        /// <summary>
        /// pvValue is in/out: whatever the caller stores in it is sent first, and afterwards it
        /// holds the VARIANT the callee wrote.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetProfileVariant([MarshalAs(UnmanagedType.BStr)] string bstrSection, [MarshalAs(UnmanagedType.BStr)] string bstrEntry, [MarshalAs(UnmanagedType.Struct)] ref object pvValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void WriteProfileVariant([MarshalAs(UnmanagedType.BStr)] string bstrSection, [MarshalAs(UnmanagedType.BStr)] string bstrEntry, [MarshalAs(UnmanagedType.Struct)] object vValue);
        
        /// <summary>
        /// The Guid is the return value, passed back by value; a failed HRESULT throws before any
        /// value is produced.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        Guid GetWizardCLSID();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFlgFrame GetFrame();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetApplication();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsAnyPreviewVisible();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SupportCR(ref bool pvbSupported);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsGtNetSupported();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsAutomated();
        
        /// <summary>
        /// Unlike the void query methods, here the return value carries the answer, marshaled as a
        /// VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsLoginInfoCompleted();
    }

    // Type: IFlgServiceView
    [Guid("AC982839-8B92-4AEC-BBCD-98DBC5999B0C")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFlgServiceView : IFlgWnd
    {
        /// <summary>
        /// The two IOleWindow methods are redeclared first again, so that the view's own methods
        /// below keep their native slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void GetWindow([Out, ComAliasName("WspolneLib.wireHWND")] out IntPtr phwnd);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        new void ContextSensitiveHelp([In] int fEnterMode);
        
        /// <summary>
        /// Create receives the window interface and the instance; through pInstance, the view can
        /// reach GetFrame, configuration nodes and profile values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Create([In, MarshalAs(UnmanagedType.Interface)] IFlgWnd pWnd, [In, MarshalAs(UnmanagedType.Interface)] IFlgInstance pInstance);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Destroy();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddItem([In] System.Guid clsid, [In, MarshalAs(UnmanagedType.Struct)] object vCtx);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddDefault();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnCmd([In] uint uID, [In] int fIsHandler);
        
        /// <summary>
        /// The view receives an IFlgCmdUI through which it can set the check, radio, enabled state
        /// and text of command uID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnUpdateCmdUI([In] uint uID, [In, MarshalAs(UnmanagedType.Interface)] IFlgCmdUI pCmdUI);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ActivateView();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeactivateView();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CanDeactivate();
        
        /// <summary>
        /// The message struct goes by pointer because of ref and is marked [In], so it is marshaled
        /// only toward the callee.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PreTranslateMessage([In] ref tagMSG pMsg);
    }
}
