/*
 * Collects formatted option-mismatch lines in one list. Each send appends a line naming the
 * option, the element's full name and the suggestion, and retrieval returns that same list rather
 * than a copy.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using System.Globalization;

namespace ASTRO.ModelTiering.Special
{
	public class MessageRepository
	{
		List<string> optionMismatchMsg = new List<string>();

		public void SendOptionMismatchMessage(INode blElement, string optionID, string message)
		{
			string msg = string.Format(CultureInfo.InvariantCulture, "Feature Name=\"{0}\", Target object=\"{1}\", Suggestion value=\"{2}\".", optionID, blElement.FullName, message);
			optionMismatchMsg.Add(msg);
		}

        public List<string> RetrieveOptionMismatchMessage()
        {
            return optionMismatchMsg;

        }
    }
}
