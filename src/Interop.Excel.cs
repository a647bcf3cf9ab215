/*
 * Declares the small slice of Excel's COM object model that this program calls: a cell range's
 * Value, Value2 and Count, and the sheet collection's indexer. Because of TypeIdentifier, the
 * runtime treats these as the same types as Excel's own interfaces with matching GUIDs.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Range is bound as a pure IDispatch interface, so each call is dispatched by its DispId.
    /// These DispIds must match Excel's, or calls reach the wrong member.
    /// </summary>
    [ComImport]
    [Guid("00020846-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    public interface Range : System.Collections.IEnumerable
    {
        /// <summary>
        /// The optional argument selects a value data type; when it is omitted, this reads the same
        /// as the Value property.
        /// </summary>
        [DispId(6)]
        [IndexerName("Value")]
        object this[[In][Optional][MarshalAs(UnmanagedType.Struct)] object RangeValueDataType] { [DispId(6)] [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][param: In][param: Optional][param: MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(118)]
        int Count { [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispId(118)]
            get; }

        /// <summary>
        /// Value2 differs from Value in that dates and currency come back as plain doubles instead
        /// of DateTime or decimal.
        /// </summary>
        [DispId(1388)]
        object Value2 { [DispId(1388)][return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; [DispId(1388)][MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.Struct)] set; }
    }
    [ComImport]
    [Guid("000208D7-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    public interface Sheets : System.Collections.IEnumerable
    {
        /// <summary>
        /// Returns the sheet as an untyped IDispatch object, so the caller has to cast it to a
        /// worksheet type.
        /// </summary>
        [DispId(170)]
        object this[[In][MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall)][DispId(170)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }
}
