/*
 * Holds one item stat bonus (a stat name, a flat or percent modifier, and an amount), with helpers
 * for display text and for ordering. CompareArmor and CompareWeapon both map each stat to an
 * integer key through GetSortKey and compare those keys. They differ only in which stat ranks
 * first and which ranks second, and both fit the Comparison<InvStat> shape.
 */
using System;
using UnityEngine;

[Serializable]
public class InvStat
{
	public enum Name
	{
		Strength,
		Constitution,
		Agility,
		Intelligence,
		Damage,
		Crit,
		Armor,
		Health,
		Mana,
		Other
	}

	public enum Modifier
	{
		Added,
		Percent
	}

	public InvStat.Name id;

	public InvStat.Modifier modifier;

	public int amount;

	public static string GetName(InvStat.Name s)
	{
		return s.ToString();
	}

	public static string GetDescription(InvStat.Name s)
	{
		switch (s)
		{
		case InvStat.Name.Strength:
			return "Strength increases melee damage";
		case InvStat.Name.Constitution:
			return "Constitution increases health";
		case InvStat.Name.Agility:
			return "Agility increases armor";
		case InvStat.Name.Intelligence:
			return "Intelligence increases mana";
		case InvStat.Name.Damage:
			return "Damage adds to the amount of damage done in combat";
		case InvStat.Name.Crit:
			return "Crit increases the chance of landing a critical strike";
		case InvStat.Name.Armor:
			return "Armor protects from damage";
		case InvStat.Name.Health:
			return "Health prolongs life";
		case InvStat.Name.Mana:
			return "Mana increases the number of spells that can be cast";
		}
		// Other, and any value outside the enum, has no description and yields null.
		return null;
	}

	/// <summary>
	/// Lower keys sort first: the primary stat gets -10000, the secondary -5000, and others keep
	/// their enum position. Within one stat, a negative amount adds 1000 and a percent modifier
	/// adds 100. For example, with primary Armor (6), flat Armor scores -9994 and percent Armor
	/// -9894.
	/// </summary>
	private static int GetSortKey(InvStat stat, InvStat.Name primary, InvStat.Name secondary)
	{
		int key = (int)stat.id;
		if (stat.id == primary)
		{
			key -= 10000;
		}
		else if (stat.id == secondary)
		{
			key -= 5000;
		}
		if (stat.amount < 0)
		{
			key += 1000;
		}
		if (stat.modifier == InvStat.Modifier.Percent)
		{
			key += 100;
		}
		return key;
	}

	public static int CompareArmor(InvStat a, InvStat b)
	{
		// Armor sorts first, Damage second, and the rest follow in enum order.
		int first = GetSortKey(a, InvStat.Name.Armor, InvStat.Name.Damage);
		int second = GetSortKey(b, InvStat.Name.Armor, InvStat.Name.Damage);
		return first.CompareTo(second);
	}

	public static int CompareWeapon(InvStat a, InvStat b)
	{
		int first = GetSortKey(a, InvStat.Name.Damage, InvStat.Name.Armor);
		int second = GetSortKey(b, InvStat.Name.Damage, InvStat.Name.Armor);
		return first.CompareTo(second);
	}
}
