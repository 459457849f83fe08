/*
 * Holds one comparison made of a left operand, an operator and a right operand, and joins a
 * collection of them into a single dollar-separated string for a remote call, mapping each
 * SearchOp value to a short code.
 */
using System.Collections;


namespace Caldalix
{
	public class SearchCondition
	{
		public static string equals = "eq";
		public static string notequals = "neq";
		public static string lessthan = "lt";
		public static string lessequal = "le";
		public static string greaterthan = "gt";
		public static string greaterequal = "ge";
		public static string isnull = "is null";
		public static string startswith = "starts with";
		private string lOperand;
		private string rOperand;
	
		private SearchOp searchOp;

		public SearchCondition(string lOperand, SearchOp searchOp, string rOperand)
		{
			this.lOperand = lOperand;
			this.rOperand = rOperand;
			this.searchOp = searchOp;
		}

		/// <summary>
		/// Enum values not listed here map to an empty code, so such a condition posts as
		/// left$$right.
		/// </summary>
		public static string GetStr(SearchOp op)
		{
			string condition;
			switch(op)
			{
				case SearchOp.equals:
					condition = "eq";
					break;
				case SearchOp.notequals:
					condition = "neq";
					break;
				case SearchOp.greaterEqual:
					condition = "ge";
					break;
				case SearchOp.greaterThan:
					condition = "gt";
					break;
				case SearchOp.lessEqual:
					condition = "le";
					break;
				case SearchOp.lessThan:
					condition = "lt";
					break;
				case SearchOp.isNull:
					condition = "is null";
					break;
				case SearchOp.startsWith:
					condition = "starts with";
					break;
				default:
					condition = "";
					break;
			}
			return condition;
		}

		//returns conditions in a way that makes it easy for the remote call 
		//to interpret these conditions and convert it into a where clause
		// format of each condition: 
		//    leftoperand$equals$rightoperand
		// with multiple conditions separated by a $
		public static string GetConditionsForPost(ICollection conditions)
		{
			string condStr="";
			if (conditions == null)
				return condStr;
			// Each element is cast to SearchCondition, so any other element type throws
			// InvalidCastException; an empty collection yields an empty string.
			IEnumerator iter = conditions.GetEnumerator();
			while(iter.MoveNext())
			{
				SearchCondition sCondition = (SearchCondition) iter.Current;
				// Example: (name, equals, Bob) then (age, greaterThan, 30) first builds
				// name$eq$Bob and then appends $age$gt$30, giving name$eq$Bob$age$gt$30, so each
				// condition contributes exactly three fields.
				if (condStr.Length > 0)
					condStr +="$";
				condStr += sCondition.lOperand + "$" + GetStr(sCondition.searchOp) + "$" + sCondition.rOperand;
			}
			return condStr;
		}
	}

}
