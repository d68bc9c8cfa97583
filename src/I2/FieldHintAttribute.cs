/*
 * Marks a field with a number and up to two hint texts, as a PropertyAttribute that Unity property
 * drawers can read.
 */
using UnityEngine;

namespace I2
{
	public class FieldHintAttribute : PropertyAttribute
	{
		public readonly string PrimaryText = null;
		public readonly string SecondaryText = null;
		public readonly int Number = 0;

		public FieldHintAttribute(int number, string primaryText, string secondaryText = null)
		{
			PrimaryText = primaryText;
			SecondaryText = secondaryText;
			Number = number;
		} 

		/// <summary>
		/// Chains to the main constructor with number 0.
		/// </summary>
		public FieldHintAttribute(string primaryText, string secondaryText = null) : this(0, primaryText, secondaryText)
		{
		}
	}
}
