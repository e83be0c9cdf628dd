/*
 * Integration tests that start a deployed host run and drive it with ordered script commands
 * (wait, send, move, msg, frames, sent). After each script they check game object state and the
 * lines the host sent. Run returns lines that each test searches for expected outgoing messages,
 * while run.output keeps the whole log. The tests cover zombie triggering, damage and respawn,
 * item type and pickup, the helicopter, and doors and keys.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The host's world: a zombie spawn point 15 ahead, an item point 10 ahead, a helicopter 5 to the left
public class WorldTests {
	/// <summary>
	/// Name of the spawned zombie, which matches its asserted position 0,1,15; every "send" aimed
	/// at the zombie uses it.
	/// </summary>
	const string Zombie = "0|1|15";

	/// <summary>
	/// Looks up the container named after the spawn point at 0|0|15 and takes the AIMelee under it,
	/// so callers run "wait 3" first to let the spawn happen.
	/// </summary>
	static AIMelee SpawnedZombie() {
		return GameObject.Find("Spawned | 0|0|15").GetComponentInChildren<AIMelee>();
	}

	[Fact]
	public void ATriggeredZombieChasesAndAttacks() {
		HostRun run = HostRun.Deployed();
		run.Run("wait 3");
		AIMelee zombie = SpawnedZombie();
		Assert.Equal(Zombie, zombie.name);
		Assert.Equal(new Vector3(0, 1, 15), zombie.transform.position);
		Assert.Equal(AINPCInteractiveBase.NPCDistanceState.DISABLED, zombie.currentDistanceState);

		// A Medium trigger enables the zombie, and six seconds are enough for it to cover the 15
		// units and switch to attacking.
		List<string> sent = run.Run("send " + Zombie + " Trigger Medium true", "wait 6", "sent");
		Assert.Equal(AINPCInteractiveBase.NPCActionState.ATTACKPLAYER, zombie.currentActionState);
		Assert.Contains("sent ServerV1009 r1: X", sent);
	}

	[Fact]
	public void OnlyTheConfiguredTriggerTypeEnablesAZombieAndItReturnsWhenThePlayerLeaves() {
		HostRun run = HostRun.Deployed();
		// A Far trigger leaves the zombie disabled, because only the configured trigger type
		// enables it.
		run.Run("wait 3", "send " + Zombie + " Trigger Far true", "wait 2");
		AIMelee zombie = SpawnedZombie();
		Assert.Equal(AINPCInteractiveBase.NPCDistanceState.DISABLED, zombie.currentDistanceState);

		run.Run("send " + Zombie + " Trigger Medium true", "wait 2");
		Assert.Equal(AINPCInteractiveBase.NPCActionState.CHASEPLAYER, zombie.currentActionState);
		// Moving the player to z 60, 45 units beyond the spawn point, sends the zombie back.
		run.Run("move 0 0 60", "wait 2");
		Assert.Equal(AINPCInteractiveBase.NPCActionState.RETURNTOSPAWN, zombie.currentActionState);
	}

	[Fact]
	public void DamagingAZombieReportsItAndTheServerKillsItUntilThePlayerIsAway() {
		HostRun run = HostRun.Deployed();
		run.Run("wait 3", "send " + Zombie + " Trigger Medium true");
		AIMelee zombie = SpawnedZombie();
		List<string> sent = run.Run("send " + Zombie + " ApplyDamage 20", "sent");
		Assert.Contains("sent ServerV1009 r1: Y " + Zombie, sent);
		// Local damage of 20 leaves 80 hit points.
		Assert.Equal(80f, zombie.hitPoints);

		run.Run("msg 0 Y s:simplebob s:" + Zombie + " 30", "frames 2");
		// The server's value of 30 is applied as further damage: 80 - 30 = 50.
		Assert.Equal(50f, zombie.hitPoints);

		run.Run("msg 0 K s:simplebob 0 0 0 0 s:" + Zombie + " s: s:", "frames 2");
		Assert.False(zombie.gameObject.activeSelf);
		// The killed zombie comes back at full hit points only after the player is far away, here
		// z -100, and 15 seconds have passed.
		run.Run("move 0 0 -100", "wait 15");
		Assert.True(zombie.gameObject.activeSelf);
		Assert.Equal(zombie.maximumHitPoints, zombie.hitPoints);
	}

	[Fact]
	public void AnItemShowsItsTypeAndIsPickedUpNearby() {
		HostRun run = HostRun.Deployed();
		Assert.Contains("sent ServerV1009 r1: T i0|0|10", run.output);

		run.Run("msg 0 BI s:i0|0|10 1 false", "frames 2");
		PickupItemPoint point = GameObject.Find("i0|0|10").GetComponent<PickupItemPoint>();
		Assert.Equal("ItemAntibiotics(Clone)", point.itemGameObject.name);
		Assert.Equal("Antibiotics", point.itemGameObject.transform.Find("NameTag").GetComponent<TextMesh>().text);

		// Standing at z 8, 2 units from the item at z 10, counts as nearby.
		Assert.Contains("sent ServerV1009 r1: S i0|0|10", run.Run("move 0 0 8", "wait 2", "sent"));
		run.Run("msg 0 BJ s:Guest1 s:i0|0|10 true", "frames 2");
		Assert.True(point.itemPickedUp);
		// Unity's overloaded == makes a destroyed object compare equal to null.
		Assert.True(point.itemGameObject == null);
	}

	[Fact]
	public void AnItemPickedUpBeforeItsTypeArrivedRespawns() {
		HostRun run = HostRun.Deployed();
		// The pickup happens before any BI message set the type, and then the player walks away.
		run.Run("move 0 0 8", "wait 2", "msg 0 BJ s:Guest1 s:i0|0|10 true", "frames 2", "move 0 0 0", "sent");
		Assert.Contains("sent ServerV1009 r1: T i0|0|10", run.Run("wait 125", "sent"));
	}

	[Fact]
	public void TheHelicopterIsAskedForOncePerEntryOnFoot() {
		HostRun run = HostRun.Deployed();
		run.Run("wait 3", "sent");
		// Single over the whole output shows the request went out once, not once per frame.
		Assert.Single(run.output, line => line == "sent ServerV1009 r1: AC v-5|0|0 2");

		Assert.DoesNotContain(run.Run("msg 0 AU s:Guest1 s:v-5|0|0 2", "frames 2"), line => line.StartsWith("Exception"));
		Assert.Equal(VehicleManager.VehicleTypes.Helicopter, VehicleManager.currentVehicleType);
		Assert.Same(VehicleManager.thisInstance.helicopterFPSPlayer, VehicleManager.currentFPSPlayer);
		Assert.Contains("sent ServerV1009 r1: AD", run.Run("send GameManager ExitVehicle", "sent"));
	}

	[Fact]
	public void DoorsAndKeysAreRequestedByTheirIds() {
		HostRun run = HostRun.Deployed();
		List<string> sent = run.Run("send GameManager RequestOpenDoor Door1", "send GameManager RequestPickUpKey Key1", "sent");

		Assert.Contains("sent ServerV1009 r1: 10 Door1", sent);
		Assert.Contains("sent ServerV1009 r1: 11 Key1", sent);
		GameObject door = GameObject.Find("Door1"), key = GameObject.Find("Key1");
		run.Run("msg 0 10 s:Door1", "msg 0 11 s:Key1", "frames 1");
		Assert.False(door.activeSelf);
		Assert.False(key.activeSelf);
		// Picking up Key1 marks the Gold key as owned.
		Assert.True(KeyManager.keyOwnership[(int)KeyManager.KeyIdentifier.Gold]);
	}
}
