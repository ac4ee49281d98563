namespace WspolneLib
{
    using System;
    using System.Runtime.InteropServices;

    // Type: WspolneLib.AffectEnum
    public enum AffectEnum : int
    {
        /// <summary>
        /// ADO's values, because they cross the interop boundary as plain integers.
        /// </summary>
        adAffectCurrent = 1,
        adAffectAll = 3,
    }

    // Type: WspolneLib.CursorTypeEnum
    public enum CursorTypeEnum : int
    {
        adOpenUnspecified = -1,
    }

    // Type: WspolneLib.ResyncEnum
    public enum ResyncEnum : int
    {
        adResyncAllValues = 2,
    }

    // Type: WspolneLib.SearchDirectionEnum
    public enum SearchDirectionEnum : int
    {
        adSearchForward = 1,
    }

    // Type: WspolneLib.SeekEnum
    public enum SeekEnum : int
    {
        adSeekFirstEQ = 1,
    }

    // Type: WspolneLib.StringFormatEnum
    public enum StringFormatEnum : int
    {
        adClipString = 2,
    }

    // Type: WspolneLib.EditModeEnum
    public enum EditModeEnum : int
    {
    }

    // Type: WspolneLib.CursorLocationEnum
    public enum CursorLocationEnum : int
    {
    }

    // Type: WspolneLib.CursorOptionEnum
    public enum CursorOptionEnum : int
    {
    }

    // Type: WspolneLib.CompareEnum
    public enum CompareEnum : int
    {
    }

    // Type: WspolneLib.DataTypeEnum
    public enum DataTypeEnum : int
    {
    }

    // Type: WspolneLib.FlgRefreshType
    public enum FlgRefreshType : int
    {
    }

    // Type: WspolneLib._ADO
    [Guid("00000534-0000-0010-8000-00AA006D2EA4")]
    [ComImport]
    public interface _ADO
    {
    }

    // Type: WspolneLib._Collection
    [Guid("00000512-0000-0010-8000-00AA006D2EA4")]
    [ComImport]
    public interface _Collection
    {
    }

    // Type: WspolneLib.Fields
    [Guid("00000564-0000-0010-8000-00AA006D2EA4")]
    [ComImport]
    public interface Fields
    {
    }

    // Type: WspolneLib._RemotableHandle
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct _RemotableHandle
    {
    }

    // Type: WspolneLib._userHBITMAP
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct _userHBITMAP
    {
    }

    // Type: WspolneLib.tagMSG
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct tagMSG
    {
    }
}
