/*
 * Holds a target component and a method name, and delivers a message to the target's GameObject by
 * name through Unity's SendMessage. Predicate methods classify the pair by whether Target is set
 * and whether MethodName is non-empty. Each send method checks one of these predicates plus
 * Application.isPlaying before sending, and picks whether a missing receiver is reported.
 */
using System;
using UnityEngine;

namespace I2.Loc
{
	/// <summary>
	/// Serializable lets Unity store Target and MethodName with the owning component, so they can
	/// be set in the Inspector.
	/// </summary>
	[Serializable]
	public class EventCallback
	{
		public MonoBehaviour Target;
		/// <summary>
		/// Defaults to empty rather than null. IsNullOrEmpty treats both alike, so a fresh callback
		/// is never valid until a name is set.
		/// </summary>
		public string MethodName = string.Empty;

		public void SendToTargetOnly(UnityEngine.Object sender = null)
		{
			if (HasTargetOnly() && UnityEngine.Application.isPlaying)
				Target.gameObject.SendMessage(MethodName, sender, SendMessageOptions.RequireReceiver);
		}
		public bool IsMissingMethod()
		{
			// True only when Target is set and MethodName is null or empty. HasTargetOnly,
			// IsTargetWithoutMethod, LacksMethodName, HasTargetButNoMethod and IsMethodNameEmpty
			// return the same result.
			return (Target != null) && (string.IsNullOrEmpty(MethodName) == true);
		}
		public bool IsInvalid()
		{
			// Exact complement of IsValid. For example, Target set with MethodName "" gives
			// IsValid false and IsInvalid true. IsIncomplete is the same test.
			return (Target == null) || (string.IsNullOrEmpty(MethodName) == true);
		}

		public void SendRequiredIfInvalid(UnityEngine.Object sender = null)
		{
			if (IsInvalid() && Target != null && UnityEngine.Application.isPlaying)
				Target.gameObject.SendMessage(MethodName, sender, SendMessageOptions.DontRequireReceiver);
		}

		public void SendIfUnboundOrNamed(UnityEngine.Object sender = null)
		{
			if (IsUnboundOrNamed() && Target != null && UnityEngine.Application.isPlaying)
				Target.gameObject.SendMessage(MethodName, sender, SendMessageOptions.RequireReceiver);
		}
		public bool IsValid()
		{
			// Needs both a Target and a non-empty name; CanExecute is the same test.
			return (Target != null) && (string.IsNullOrEmpty(MethodName) == false);
		}

		public void SendRequiredToTargetOnly(UnityEngine.Object sender = null)
		{
			if (HasTargetOnly() && UnityEngine.Application.isPlaying)
				Target.gameObject.SendMessage(MethodName, sender, SendMessageOptions.DontRequireReceiver);
		}
		public bool IsIncomplete()
		{
			return (Target == null) || (string.IsNullOrEmpty(MethodName) == true);
		}

		public bool HasTargetOnly()
		{
			return (Target != null) && (string.IsNullOrEmpty(MethodName) == true);
		}

		public bool IsUnboundOrNamed()
		{
			// Complement of HasTargetOnly: true when Target is missing or a name is present.
			// HasNoTargetOrHasMethod is identical.
			return (Target == null) || (string.IsNullOrEmpty(MethodName) == false);
		}

		public bool CanExecute()
		{
			return (Target != null) && (string.IsNullOrEmpty(MethodName) == false);
		}

		public bool IsTargetWithoutMethod()
		{
			return (Target != null) && (string.IsNullOrEmpty(MethodName) == true);
		}

		public bool LacksMethodName()
		{
			return (Target != null) && (string.IsNullOrEmpty(MethodName) == true);
		}

		public void SendRequiredIfTargetWithoutMethod(UnityEngine.Object sender = null)
		{
			if (IsTargetWithoutMethod() && UnityEngine.Application.isPlaying)
				Target.gameObject.SendMessage(MethodName, sender, SendMessageOptions.DontRequireReceiver);
		}

		public void SendIfTargetButNoMethod(UnityEngine.Object sender = null)
		{
			if (HasTargetButNoMethod() && UnityEngine.Application.isPlaying)
				Target.gameObject.SendMessage(MethodName, sender, SendMessageOptions.RequireReceiver);
		}

		public bool HasTargetButNoMethod()
		{
			return (Target != null) && (string.IsNullOrEmpty(MethodName) == true);
		}

		public void Execute(UnityEngine.Object sender = null)
		{
			// SendMessage calls the named method on every component of Target's GameObject, not
			// only on Target. RequireReceiver makes Unity log an error when none of them has the
			// method, and nothing is sent outside Play Mode.
			if (CanExecute() && UnityEngine.Application.isPlaying)
				Target.gameObject.SendMessage(MethodName, sender, SendMessageOptions.RequireReceiver);
		}

		public bool IsMethodNameEmpty()
		{
			return (Target != null) && (string.IsNullOrEmpty(MethodName) == true);
		}

		public void SendRequiredIfTargetButNoMethod(UnityEngine.Object sender = null)
		{
			if (HasTargetButNoMethod() && UnityEngine.Application.isPlaying)
				Target.gameObject.SendMessage(MethodName, sender, SendMessageOptions.DontRequireReceiver);
		}

		public void SendIfInvalid(UnityEngine.Object sender = null)
		{
			if (IsInvalid() && Target != null && UnityEngine.Application.isPlaying)
				Target.gameObject.SendMessage(MethodName, sender, SendMessageOptions.RequireReceiver);
		}

		public void ExecuteRequired(UnityEngine.Object sender = null)
		{
			// Same test as Execute, but DontRequireReceiver stays silent when no component has the
			// method.
			if (IsValid() && UnityEngine.Application.isPlaying)
				Target.gameObject.SendMessage(MethodName, sender, SendMessageOptions.DontRequireReceiver);
		}

		public bool HasNoTargetOrHasMethod()
		{
			return (Target == null) || (string.IsNullOrEmpty(MethodName) == false);
		}

		public void Send(UnityEngine.Object sender = null)
		{
			// Identical to Execute.
			if (CanExecute() && UnityEngine.Application.isPlaying)
				Target.gameObject.SendMessage(MethodName, sender, SendMessageOptions.RequireReceiver);
		}
	}
}
