using System;

/// <summary>
/// Enum message buttons.
/// </summary>
public enum EnumMessageButtons
{
				/// <summary>
				/// Implicit values 0, 1, 2 follow declaration order; inserting a member shifts
				/// later ones.
				/// </summary>
				OK ,
				OKCancel,
				OKReturnCancel
}
