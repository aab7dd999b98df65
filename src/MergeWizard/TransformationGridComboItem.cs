/*
 * An entry for a grid combo: its display text, whether it is in use, and its type, all set by the
 * constructor.
 */
using System;

namespace MergeWizard
{
	public class TransformationGridComboItem
	{
		public string Text {get; set;}
		public bool IsUsed;
		public ETransformationGridComboItemType Type;

		public TransformationGridComboItem(string text, bool isUsed, ETransformationGridComboItemType type)
		{
			Text = text;
			IsUsed = isUsed;
			Type = type;
		}
	}
}
