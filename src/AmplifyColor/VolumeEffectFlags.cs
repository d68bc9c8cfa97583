/*
 * Keeps one flag record per effect component, keyed by the component's type name as a string. The
 * Set methods find the record whose name matches a Unity component's type and update it, or add a
 * record built from that component when none matches. CopyFlagsFrom and UpdateFlags do the same
 * for the components of a VolumeEffect. CreateVolumeEffect then turns the blend-flagged records
 * back into a VolumeEffect, and the static methods rebuild each source's flags from scratch across
 * all given volumes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AmplifyColor
{	
	[Serializable]
	public class VolumeEffectFlags
	{
		/// <summary>
		/// Names stay unique only because every add path first searches for an existing record with
		/// the same name.
		/// </summary>
		public List<VolumeEffectComponentFlags> components;

		public VolumeEffectFlags()
		{
			components = new List<VolumeEffectComponentFlags>();
		}

		public void SetColorLUT( Component comp )
		{
			VolumeEffectComponentFlags flags;
			// Concatenating with an empty string gives the type's full name, the same form the
			// records store, so lookups match by namespace-qualified name. When nothing matches,
			// the new record is built from comp rather than updated through SetColorLUT.
			if ( ( flags = components.Find( c => c.componentName == comp.GetType() + "" ) ) != null )
			{
				flags.SetColorLUT( comp );
			}
			else
			{
				components.Add( new VolumeEffectComponentFlags( comp ) );
			}
		}

		public void SetBlendFlag( Component comp )
		{
			VolumeEffectComponentFlags flags;
			if ( ( flags = components.Find( c => c.componentName == comp.GetType() + "" ) ) != null )
			{
				flags.SetBlendFlag( comp );
			}
			else
			{
				components.Add( new VolumeEffectComponentFlags( comp ) );
			}
		}

		public void CopyFlagsFrom( VolumeEffect effect )
		{
			foreach ( VolumeEffectComponent c in effect.components )
			{
				VolumeEffectComponentFlags flags = null;
				// With two volumes holding the same component, the first volume adds its record
				// and the second copies its flags onto that same record.
				if ( ( flags = components.Find( comp => comp.componentName == c.componentName ) ) == null )
				{
					components.Add( new VolumeEffectComponentFlags( c ) );
				}
				else
				{
					flags.CopyFlagsFrom( c );
				}
			}
		}
		
		/// <summary>
		/// A linear scan that returns the first record whose name matches, or null when none does.
		/// </summary>
		public VolumeEffectComponentFlags GetComponent( string name )
		{
			for ( int i = 0; i < components.Count; i++ )
			{
				if ( components[ i ].componentName == name )
				{
					return components[ i ];
				}
			}
			return null;
		}

		public void SetEffect( Component comp )
		{
			VolumeEffectComponentFlags flags;
			if ( ( flags = components.Find( c => c.componentName == comp.GetType() + "" ) ) != null )
			{
				flags.SetEnabled( comp );
			}
			else
			{
				components.Add( new VolumeEffectComponentFlags( comp ) );
			}
		}

		public void SetEffectAdvanced( Component comp )
		{
			VolumeEffectComponentFlags flags;
			if ( ( flags = components.Find( c => c.componentName == comp.GetType() + "" ) ) != null )
			{
				flags.SetEnabled( comp );
			}
			else
			{
				components.Add( new VolumeEffectComponentFlags( comp ) );
			}
		}

		public string[] GetInsertEffectNames()
		{
			// Only records with blendFlag set are returned, in list order.
			return components.Where( x => x.blendFlag ).Select( x => x.componentName ).ToArray();
		}

		public string[] GetComponentNames()
		{
			return components.Where( x => x.blendFlag ).Select( x => x.componentName ).ToArray();
		}

		public void SetParameters( Component comp )
		{
			VolumeEffectComponentFlags flags;
			if ( ( flags = components.Find( c => c.componentName == comp.GetType() + "" ) ) != null )
			{
				flags.SetParameters( comp );
			}
			else
			{
				components.Add( new VolumeEffectComponentFlags( comp ) );
			}
		}

		public void UpdateFlags( VolumeEffect effect )
		{
			foreach ( VolumeEffectComponent c in effect.components )
			{
				VolumeEffectComponentFlags flags = null;
				if ( ( flags = components.Find( comp => comp.componentName == c.componentName ) ) == null )
				{
					components.Add( new VolumeEffectComponentFlags( c ) );
				}
				else
				{
					// Unlike CopyFlagsFrom, only the blend flag of an existing record is refreshed
					// here.
					flags.SetBlendFlag( c );
				}
			}
		}

		public VolumeEffect CreateVolumeEffect( AmplifyColorBase a )
		{
			VolumeEffect volumeEffect = new VolumeEffect( a );
			foreach ( VolumeEffectComponentFlags component in components )
			{
				// Records without the blend flag never reach the new VolumeEffect.
				if ( !component.blendFlag )
					continue;

				// The string overload of GetComponent looks the type up by name on the object; a
				// missing component gives null and is skipped.
				Component cmp = a.GetComponent( component.componentName );
				if ( cmp != null )
				{
					volumeEffect.SetEnabled( cmp, component );
				}
			}
			return volumeEffect;
		}

		public static void SetIndividualEffectFlags( AmplifyColorBase[] sourceEffects, AmplifyColorVolumeBase[] effectVolumes )
		{
			foreach ( AmplifyColorBase source in sourceEffects )
			{
				// A fresh object discards earlier flags, so the result reflects only the volumes
				// passed in this call.
				source.EffectFlags = new VolumeEffectFlags();
				foreach ( AmplifyColorVolumeBase volume in effectVolumes )
				{
					// Volumes that hold no effect for this source contribute nothing.
					VolumeEffect effect = volume.EffectContainer.GetEffect( source );
					if ( effect != null )
					{
						source.EffectFlags.CopyFlagsFrom( effect );
					}
				}
			}
		}

		public static void SetSingleInsertEffectFlags( AmplifyColorBase[] sourceEffects, AmplifyColorVolumeBase[] effectVolumes )
		{
			foreach ( AmplifyColorBase source in sourceEffects )
			{
				source.EffectFlags = new VolumeEffectFlags();
				foreach ( AmplifyColorVolumeBase volume in effectVolumes )
				{
					// Same rebuild as above, but it reads each volume's insert effect and merges
					// only blend flags through UpdateFlags.
					VolumeEffect effect = volume.EffectContainer.GetEffectInsert( source );
					if ( effect != null )
					{
						source.EffectFlags.UpdateFlags( effect );
					}
				}
			}
		}
		
		public static void SetMultipleInsertEffectFlags( AmplifyColorBase[] sourceEffects, AmplifyColorVolumeBase[] effectVolumes )
		{
			foreach ( AmplifyColorBase source in sourceEffects )
			{
				source.EffectFlags = new VolumeEffectFlags();
				foreach ( AmplifyColorVolumeBase volume in effectVolumes )
				{
					VolumeEffect effect = volume.EffectContainer.GetEffectInsertMultiple( source );
					if ( effect != null )
					{
						source.EffectFlags.UpdateFlags( effect );
					}
				}
			}
		}
	}
}
