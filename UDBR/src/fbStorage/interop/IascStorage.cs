/*
 * COM interface, embedded by type identity, for a storage object that saves a table together with
 * a templates table and that lists or renames mapped files.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace fbStorage.interop
{
    [ComImport, TypeIdentifier, Guid("D8678388-4BAD-408F-B8BF-32DCC25BDC38")]
    public interface IascStorage
    {
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Save([MarshalAs(UnmanagedType.Interface), In] ItsTable Table, [MarshalAs(UnmanagedType.Interface), In] ItsTable TemplatesTable);
        /// <summary>
        /// The mapped file paths for an Id come back as a COM VARIANT and surface here as an
        /// object.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EnumMappedFiles([In] int Id, [Out, MarshalAs(UnmanagedType.Struct)] out object _vtMappedFilePaths);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateMappedFile([In, MarshalAs(UnmanagedType.BStr)] string MappedFileName, [In, MarshalAs(UnmanagedType.BStr)] string NewMappedFileName);
    }
}
