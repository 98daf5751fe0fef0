// Stand-in for the Vuforia AR plug-in: a trackable reports each new status from the tracker to every registered handler.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
	public interface ITrackableEventHandler
	{
		void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	public abstract class TrackableBehaviour : MonoBehaviour
	{
		public enum Status { NOT_FOUND, UNKNOWN, UNDEFINED, DETECTED, TRACKED, EXTENDED_TRACKED }

		Status status = Status.NOT_FOUND;
		List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

		public string TrackableName { get; set; }

		public void RegisterTrackableEventHandler(ITrackableEventHandler handler) { handlers.Add(handler); }

		public void OnTrackerUpdate(Status newStatus)
		{
			Status previous = status;
			status = newStatus;
			foreach (ITrackableEventHandler handler in handlers.ToArray()) handler.OnTrackableStateChanged(previous, newStatus);
		}
	}

	public abstract class ImageTargetAbstractBehaviour : TrackableBehaviour { }
	public abstract class CylinderTargetAbstractBehaviour : TrackableBehaviour { }
	public abstract class BackgroundPlaneAbstractBehaviour : MonoBehaviour { }
	public abstract class CloudRecoAbstractBehaviour : MonoBehaviour { }
	public abstract class HideExcessAreaAbstractBehaviour : MonoBehaviour { }
}
