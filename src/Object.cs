/*
 * Defines flag enums for a PDF's lock state and for the permission bits that can be combined on a
 * document.
 */
namespace LockPDF
{
    using System;

    [Flags]
    public enum PdfLockState
    {
        None,
        Protected,
        Locked
    }

    [Flags]
    public enum PdfPermissions
    {
        AllowAssembly = 0x400,
        AllowModifyContents = 8,
        AllowCopy = 0x10,
        AllowScreenReaders = 0x200,
        AllowPrinting = 0x804,
        AllowDegradedPrinting = 4,
        AllowFillIn = 0x100,
        AllowModifyAnnotations = 0x20,
        None = 0,
        /// <summary>
        /// All is the OR of every listed flag: 0x804|0x400|0x200|0x100|0x20|0x10|0x8 = 0xf3c.
        /// </summary>
        All = 0xf3c
    }
}
