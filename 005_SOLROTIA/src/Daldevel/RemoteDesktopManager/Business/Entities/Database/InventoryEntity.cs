/*
 * Defines base types for inventory records: an abstract contract for filling a record from a
 * source object and naming its unique-identifier fields, plus a generic layer that compares two
 * records. Subclasses supply the database field names, and the comparison reads those properties
 * by reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;

using Daldevel.ModelGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.Entities.Database;

[AngularModelGenerator(Includes = new int[] { 0 })]
public abstract class InventoryEntity
{
    public abstract Dictionary<string, object> GetUniqueIdentifierFields();
    public abstract void FromSource(object source);
}

public abstract class InventoryGenericEntity : InventoryEntity
{
    private const string ID_FIELD_NAME = "ID";
    private const string DEVICE_ID_FIELD_NAME = "DeviceID";
    private const string SCAN_ID_FIELD_NAME = "ScanID";

    /// <summary>
    /// The base version throws, so each subclass that is asked for its fields must override it.
    /// </summary>
    public virtual Dictionary<string, object> ToFields()
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Maps each differing field name to a pair of (argument's value, this record's value).
    /// Properties come from the argument's runtime type and are also read from this, so both
    /// records should share that type.
    /// </summary>
    public Dictionary<string, KeyValuePair<object, object>> GetDifferentFieldNames(InventoryGenericEntity entity)
    {
        if(entity == null)
        {
            return null;
        }

        var propertyInfos = entity.GetType().GetProperties();

        var result = new Dictionary<string, KeyValuePair<object, object>>();

        foreach(var propertyName in GetDatabaseFields())
        {
            // Identity and scan keys are left out, so only content fields count as differences.
            if(propertyName == ID_FIELD_NAME || propertyName == DEVICE_ID_FIELD_NAME || propertyName == SCAN_ID_FIELD_NAME) continue;

            var propertyValue1 = propertyInfos.First(p => p.Name == propertyName).GetValue(entity);
            var propertyValue2 = propertyInfos.First(p => p.Name == propertyName).GetValue(this);

            // Static object.Equals treats two nulls as equal and compares boxed values by value,
            // so two boxed ints of 5 match.
            if(!Equals(propertyValue1, propertyValue2))
            {
                result.Add(propertyName, new KeyValuePair<object, object>(propertyValue1, propertyValue2));
            }
        }

        return result;
    }

    /// <summary>
    /// Must be overridden: GetDifferentFieldNames calls it and would otherwise throw.
    /// </summary>
    protected virtual string[] GetDatabaseFields()
    {
        throw new NotImplementedException();
    }
}
