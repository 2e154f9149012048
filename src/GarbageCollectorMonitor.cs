/*
 * Logs to the Godot console when a full garbage collection approaches and completes, from a
 * background thread that loops forever once Initialize starts it.
 */
using Godot;
using System;
using System.Threading;

public class GarbageCollectorMonitor
{
	public void Initialize()
	{
		// Both thresholds are 10, inside the 1 to 99 range the runtime accepts.
		GC.RegisterForFullGCNotification(10, 10);
		Thread gcMonitorThread = new Thread(() =>
		{
			while (true)
			{
				var stat = GC.WaitForFullGCApproach();
				if (stat == GCNotificationStatus.Succeeded) GD.Print("Full GC approaching...");
				stat = GC.WaitForFullGCComplete();
				if (stat == GCNotificationStatus.Succeeded) GD.Print("Full GC complete.");
				Thread.Sleep(100);
			}
		}) { IsBackground = true };
		gcMonitorThread.Start();
	}
}
