using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Reads a CSV table from Resources: the first row names the columns, each further row becomes one
/// T whose public fields or properties of the same names are filled.
/// </summary>
public static class CSVTools
{
    public static IList<T> LoadAndAnalyse<T>(string _path) where T : new()
    {
        List<T> lst = new List<T>();
        TextAsset tmpText = Resources.Load(_path) as TextAsset;
        string[] lines = tmpText.text.Split('\n');
        string[] heads = lines[0].TrimEnd('\r').Split(',');
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Trim().Length == 0)
            {
                continue;
            }
            string[] cells = lines[i].Split(',');
            object row = new T();
            for (int c = 0; c < heads.Length && c < cells.Length; c++)
            {
                setValue(row, heads[c].Trim(), cells[c]);
            }
            lst.Add((T)row);
        }
        Resources.UnloadAsset(tmpText);
        return lst;
    }

    private static void setValue(object _row, string _name, string _cell)
    {
        FieldInfo field = _row.GetType().GetField(_name);
        PropertyInfo prop = field == null ? _row.GetType().GetProperty(_name) : null;
        Type type = field != null ? field.FieldType : (prop != null ? prop.PropertyType : null);
        if (type == null)
        {
            return;
        }
        // Strings keep the cell as written; numbers and enums are read from the trimmed cell.
        object value = type == typeof(string) ? _cell
            : type.IsEnum ? Enum.Parse(type, _cell.Trim(), true)
            : Convert.ChangeType(_cell.Trim(), type, System.Globalization.CultureInfo.InvariantCulture);
        if (field != null)
        {
            field.SetValue(_row, value);
        }
        else
        {
            prop.SetValue(_row, value, null);
        }
    }
}
