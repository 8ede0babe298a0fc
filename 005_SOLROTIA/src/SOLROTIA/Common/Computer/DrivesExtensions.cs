/*
 * Declares a read-only view of a drive's names, file system, serial number and size figures, and a
 * worker contract whose one method takes a LifeboatDrive and returns a bool.
 */
using SOLROTIA.Logging;
using SOLROTIA.Data;

namespace SOLROTIA.Common.Computer
{
    public interface ILifeboatDrive
    {
        string Caption { get; }
        string FileSystem { get; }
        long FreeSpaceModified { get; }
        long FreeSpaceReal { get; }
        bool IsLifeboatDrive { get; }
        string Name { get; }
        long Size { get; }
        string VolumeName { get; }
        string VolumeSerialNumber { get; }
        long StorageSize { get; }
        long WorkingSize { get; }
    }

    public interface ILifeboatDriveWorker
    {
        bool DoDriveWork(LifeboatDrive ld);
    }
}
