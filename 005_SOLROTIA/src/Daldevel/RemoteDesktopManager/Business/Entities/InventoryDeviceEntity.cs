/*
 * Holds one inventory device record. It can start empty with a fresh ID, be filled from a DataRow
 * whose columns are read by name, or take three values from an ActiveDirectoryComputer. The
 * parameterless constructor sets every string to empty, FromDataRow overwrites all fourteen
 * properties, and the computer update changes only three of them.
 */
using System;
using System.ComponentModel;
using System.Data;
using Daldevel.ModelGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.Entities;

[AngularModelGenerator(Includes = new[] {0})]
public class InventoryDeviceEntity
{
    // Strings start empty rather than null. ID gets a new Guid for each instance, while
    // DeviceTypeID and ScanID stay Guid.Empty and the ints stay 0.
    public InventoryDeviceEntity()
    {
        DeviceTypeDescription = string.Empty;
        DistinguishedName = string.Empty;
        Domain = string.Empty;
        Hostname = string.Empty;
        ID = Guid.NewGuid();
        IPAddress = string.Empty;
        Manufacturer = string.Empty;
        Model = string.Empty;
        SystemType = string.Empty;
        TimeZone = string.Empty;
    }

    // With a null row, FromDataRow returns at once, so this instance keeps the language defaults:
    // null strings, Guid.Empty IDs and zero ints, unlike the empty strings of the other
    // constructor.
    public InventoryDeviceEntity(DataRow row)
    {
        FromDataRow(row);
    }

    // DefaultValue only annotates the property; the empty string is actually assigned in the
    // parameterless constructor.
    [DefaultValue("")]
    public string DeviceTypeDescription { get; set; }

    public Guid DeviceTypeID { get; set; }

    [DefaultValue("")]
    public string DistinguishedName { get; set; }

    [DefaultValue("")]
    public string Domain { get; set; }

    [DefaultValue("")]
    public string Hostname { get; set; }

    public Guid ID { get; set; }

    [DefaultValue("")]
    public string IPAddress { get; set; }

    [DefaultValue("")]
    public string Manufacturer { get; set; }

    [DefaultValue("")]
    public string Model { get; set; }

    [DefaultValue(0)]
    public int NumberOfProcessors { get; set; }

    public Guid ScanID { get; set; }

    [DefaultValue(0)]
    public int Status { get; set; }

    [DefaultValue("")]
    public string SystemType { get; set; }

    [DefaultValue("")]
    public string TimeZone { get; set; }

    public string TableName => "InventoryDevice";

    public void FromInventoryDeviceEntity(ActiveDirectoryComputer? computer)
    {
        if (computer == null)
        {
            return;
        }

        // Each ?? keeps the current value when the computer reports null, so a partial computer
        // record never blanks an existing field. Domain and the other properties are left
        // untouched.
        DistinguishedName = computer.DistinguishedName ?? DistinguishedName;
        Hostname = computer.DNSHostName ?? Hostname;
        IPAddress = computer.IPAddress ?? IPAddress;
    }

    public void FromDataRow(DataRow row)
    {
        if (row == null)
        {
            return;
        }

        ID = DataRowHelper.GetGuidField(row, "ID");
        ScanID = DataRowHelper.GetGuidField(row, "ScanID");
        DeviceTypeID = DataRowHelper.GetGuidField(row, "DeviceTypeID");
        DeviceTypeDescription = DataRowHelper.GetStringField(row, "DeviceTypeDescription");
        DistinguishedName = DataRowHelper.GetStringField(row, "DistinguishedName");
        Domain = DataRowHelper.GetStringField(row, "Domain");
        Hostname = DataRowHelper.GetStringField(row, "Hostname");
        IPAddress = DataRowHelper.GetStringField(row, "IPAddress");
        Manufacturer = DataRowHelper.GetStringField(row, "Manufacturer");
        Model = DataRowHelper.GetStringField(row, "Model");
        // The 0 passed as the third argument matches the DefaultValue(0) on the property.
        NumberOfProcessors = DataRowHelper.GetIntField(row, "NumberOfProcessors", 0);
        Status = DataRowHelper.GetIntField(row, "Status", 0);
        SystemType = DataRowHelper.GetStringField(row, "SystemType");
        TimeZone = DataRowHelper.GetStringField(row, "TimeZone");
    }
}
