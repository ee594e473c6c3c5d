/*
 * Formats whole numbers with commas every three digits, as in 1,234,567. Each GetFormatedNumber
 * overload counts the groups with GetNumberOfComma and splits the number into groups of three from
 * the lowest up. It then writes the groups from the highest down, using GetNumberOfDigits to pad
 * every group except the highest to three digits.
 */
using UnityEngine;

namespace DalreTro.UI{
public class Utils : MonoBehaviour {
	
	public static string GetFormatedNumber(int number) 
	{
		int noOfComma = GetNumberOfComma(number);
		// Zero has no digits, so GetNumberOfComma returns -1 and the result is 0.
		if(noOfComma < 0)
		{
			return "0";
		}

		// For 1234567 there are 7 digits and 2 commas, giving the groups [567, 234, 1] in array
		// order.
		int[] digitGroup = new int[noOfComma + 1];

		for(int i=0; i<digitGroup.Length; ++i)
		{
			digitGroup[i] = (int)(number % 1000);
			number /= 1000;
		}

		string returnValue = "";
		int length = 0;
		for(int i = digitGroup.Length - 1; i > 0; --i)
		{
			length = GetNumberOfDigits(digitGroup[i]);
			// Only the highest group is written unpadded, so 1005 becomes 1 then 005, giving
			// 1,005.
			if(i != digitGroup.Length - 1)
			{
				if(length == 1)
				{
					returnValue += "00"+digitGroup[i]+",";
				}
				else if(length == 2)
				{
					returnValue += "0"+digitGroup[i]+",";
				}
				else
				{
					returnValue += ""+digitGroup[i]+",";
				}
			}
			else
			{
				returnValue += ""+digitGroup[i]+",";
			}
		}
		length = GetNumberOfDigits(digitGroup[0]);
		if(length == 1)
		{
			returnValue += "00"+digitGroup[0];
		}
		else if(length == 2)
		{
			returnValue += "0"+digitGroup[0];
		}
		else
		{
			returnValue += digitGroup[0];
		}
		
		return returnValue;
	}

	public static string GetFormatedNumber(long number) 
	{
		int noOfComma = GetNumberOfComma(number);
		if(noOfComma < 0)
		{
			return "0";
		}
		
		int[] digitGroup = new int[noOfComma + 1];
		
		for(int i=0; i<digitGroup.Length; ++i)
		{
			digitGroup[i] = (int)(number % 1000L);
			number /= 1000L;
		}
		
		string returnValue = "";
		int length = 0;
		for(int i = digitGroup.Length - 1; i > 0; --i)
		{
			length = GetNumberOfDigits(digitGroup[i]);
			if(i != digitGroup.Length - 1)
			{
				if(length == 1)
				{
					returnValue += "00"+digitGroup[i]+",";
				}
				else if(length == 2)
				{
					returnValue += "0"+digitGroup[i]+",";
				}
				else
				{
					returnValue += ""+digitGroup[i]+",";
				}
			}
			else
			{
				returnValue += ""+digitGroup[i]+",";
			}
		}
		length = GetNumberOfDigits(digitGroup[0]);
		if(length == 1)
		{
			returnValue += "00"+digitGroup[0];
		}
		else if(length == 2)
		{
			returnValue += "0"+digitGroup[0];
		}
		else
		{
			returnValue += digitGroup[0];
		}
		
		return returnValue;
	}

	public static string GetFormatedNumber(double number) 
	{
		// The comma count uses the truncated value, and the int casts drop each fraction, so
		// 1234.5 formats as 1,234.
		int noOfComma = GetNumberOfComma((long)number);
		if(noOfComma < 0)
		{
			return "0";
		}
		
		int[] digitGroup = new int[noOfComma + 1];
		
		for(int i=0; i<digitGroup.Length; ++i)
		{
			digitGroup[i] = (int)(number % 1000);
			number /= 1000;
		}
		
		string returnValue = "";
		int length = 0;
		for(int i = digitGroup.Length - 1; i > 0; --i)
		{
			length = GetNumberOfDigits(digitGroup[i]);
			if(i != digitGroup.Length - 1)
			{
				if(length == 1)
				{
					returnValue += "00"+digitGroup[i]+",";
				}
				else if(length == 2)
				{
					returnValue += "0"+digitGroup[i]+",";
				}
				else
				{
					returnValue += ""+digitGroup[i]+",";
				}
			}
			else
			{
				returnValue += ""+digitGroup[i]+",";
			}
		}
		length = GetNumberOfDigits(digitGroup[0]);
		if(length == 1)
		{
			returnValue += "00"+digitGroup[0];
		}
		else if(length == 2)
		{
			returnValue += "0"+digitGroup[0];
		}
		else
		{
			returnValue += digitGroup[0];
		}
		
		return returnValue;
		}

	/// <summary>
	/// Counts decimal digits by repeated division, then adds one comma per full group after the
	/// first: 3 digits give 0, 4 to 6 give 1, and 7 give 2.
	/// </summary>
	public static int GetNumberOfComma(long number) 
		{
			int noOfDigit = 0;
			while(number != 0)
			{
				++noOfDigit;
				number /= 10L;
			}
			
			if(noOfDigit % 3 == 0)
			{
				return (noOfDigit / 3) - 1; 
			}
			else
			{
				return (noOfDigit / 3); 
			}
		}
	
	/// <summary>
	/// Returns 1 for zero, where the loop would count no digits.
	/// </summary>
	public static int GetNumberOfDigits(long number) 
	{
		if(number == 0)
			return 1;
		
		int noOfDigit = 0;
		while(number != 0)
		{
			++noOfDigit;
			number /= 10L;
		}
		
		return noOfDigit;
	}

}

}
