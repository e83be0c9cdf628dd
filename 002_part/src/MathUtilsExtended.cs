/*
 * Static helpers for rounding a float and parsing enum names from text.
 */
using UnityEngine;
using System;
using System.Reflection;

public class MathUtilsExtended : MonoBehaviour {

   public static float FloatRound1Dec(float passedFloat){
      // Rounds to one decimal: 2.36 becomes 23.6, rounds to 24, then 2.4.
      return Mathf.Round(passedFloat*10f)/10f;
    }

    public static bool EnumTryParse<T> (string strType, out T result)
	{
	    // Spaces become underscores, so "Heavy Rifle" matches a member named Heavy_Rifle. An exact
	    // name match is tried first, then a case-insensitive scan of all names; on no match it
	    // returns false with default(T).
	    string strTypeFixed = strType.Replace(' ', '_');
	    if (Enum.IsDefined(typeof(T), strTypeFixed))
	    {
	        result = (T)Enum.Parse(typeof(T), strTypeFixed, true);
	        return true;
	    }
	    else
	    {
	        foreach (string value in Enum.GetNames(typeof(T)))
	        {
	            if (value.Equals(strTypeFixed, StringComparison.OrdinalIgnoreCase))
	            {
	                result = (T)Enum.Parse(typeof(T), value);
	                return true;
	            }
	        }
	        result = default(T);
	        return false;
	    }
	}

}
