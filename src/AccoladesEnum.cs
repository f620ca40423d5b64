using System;

/// <summary>
/// Badges a run can earn. Flags, so the available and won sets are kept in one value each.
/// </summary>
[Flags]
public enum AccoladesEnum
{
	None		= 0,
	no_damage	= 1 << 0,
	poor		= 1 << 1,
	mid			= 1 << 2,
	speedy		= 1 << 3,
	flawless	= 1 << 4,
	spoony		= 1 << 5,
	pious		= 1 << 6,
	no_hit		= 1 << 7,
	secretive	= 1 << 8,
	optimal		= 1 << 9
}
