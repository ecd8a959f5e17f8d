// The start: does the engine's part and no more. It builds one small scene with its serialized
// fields set as Unity's scene loading would, sends what physics and particles would send, makes
// the calls the rest of the game would make, runs frames, and prints what each component did.
using System;
using Briteto;
using Briteto.ContentLibrary;
using UnityEngine;

// Objects are built inactive and activated once their fields are set, so Awake sees the scene's values.
GameObject Inactive(string name, GameObject parent = null)
{
    // A null parent makes parent?.transform null, which leaves the object at the scene root.
    GameObject gameObject = new GameObject(name);
    gameObject.SetActive(false);
    gameObject.transform.SetParent(parent?.transform);
    return gameObject;
}

Light AddLight(GameObject rig, Color color)
{
    // Built inactive, so its color is in place before it wakes; as a child of the rig it goes dark
    // whenever the rig is turned off.
    Light light = Inactive("Light", rig).AddComponent<Light>();
    light.color = color;
    light.gameObject.SetActive(true);
    return light;
}

void Run(float seconds)
{
    // Steps of 0.25 s from 0 while below seconds: 1 gives 4 frames, 2.5 gives 10 and 1.5 gives 6,
    // while a length that is not a multiple, such as 0.3, still runs frames at 0 and 0.25,
    // covering 0.5 s.
    for (float time = 0f; time < seconds; time += 0.25f)
    {
        EngineLoop.RunFrame(0.25f);
    }
}

// AutoRotate: one constant spinner, one that turns to random targets.
GameObject spinner = Inactive("Spinner");
AutoRotate constant = spinner.AddComponent<AutoRotate>();
// The fields are written by name while the objects are still inactive; every field not written
// keeps its declared default.
EngineLoop.SetField(constant, "constantRotationRate", new Vector3(0f, 90f, 0f));
GameObject wanderer = Inactive("Wanderer");
AutoRotate random = wanderer.AddComponent<AutoRotate>();
EngineLoop.SetField(random, "isConstantRotation", false);
EngineLoop.SetField(random, "minRandomRotationRate", new Vector3(0f, 20f, 0f));
EngineLoop.SetField(random, "maxRandomRotationRate", new Vector3(0f, 40f, 0f));
EngineLoop.SetField(random, "randomRotationDuration", new Vector2(1f, 1f));
EngineLoop.SetField(random, "randomIdleDuration", new Vector2(0.5f, 0.5f));
spinner.SetActive(true);
wanderer.SetActive(true);

// Lights: rig A is on, rig B waits; a trigger that the player walks into.
GameObject rigA = new GameObject("LightSetupA");
Light lightA = AddLight(rigA, new Color(1f, 0.9f, 0.8f, 1f));
GameObject rigB = new GameObject("LightSetupB");
Light lightB = AddLight(rigB, new Color(0.2f, 0.2f, 0.6f, 1f));
// Turned off only after its light is built, so rig B starts dark while rig A stays lit.
rigB.SetActive(false);
GameObject lighting = Inactive("LightManager");
LightManager lightManager = lighting.AddComponent<LightManager>();
EngineLoop.SetField(lightManager, "lightSetupA", rigA);
EngineLoop.SetField(lightManager, "lightSetupB", rigB);
EngineLoop.SetField(lightManager, "fadeTime", 1f);
lighting.SetActive(true);
GameObject trigger = new GameObject("LightTrigger");
trigger.AddComponent<LightTrigger>();
GameObject player = new GameObject("Player");
// Kept to hand to the trigger below; unlike the ball sent first, the player's object also carries
// an InteractableUser.
Collider playerCollider = player.AddComponent<Collider>();
player.AddComponent<InteractableUser>();

// The Pup Pad Ryder with its camera, light, animators and render textures.
GameObject ryderObject = Inactive("PupPadRyder");
PPActorCharacterPupPadRyder ryder = ryderObject.AddComponent<PPActorCharacterPupPadRyder>();
Camera ryderCamera = new GameObject("RyderCamera").AddComponent<Camera>();
Animator ryderAnimator = new GameObject("Ryder").AddComponent<Animator>();
// Kept in a variable so the print can compare it with the camera's targetTexture.
RenderTexture small = new RenderTexture(256, 256, 16);
EngineLoop.SetField(ryder, "customCamera", ryderCamera);
EngineLoop.SetField(ryder, "customLight", new GameObject("RyderLight").AddComponent<Light>());
EngineLoop.SetField(ryder, "ryderAnimators", new[] { ryderAnimator });
EngineLoop.SetField(ryder, "renderTextureLarge", new RenderTexture(512, 512, 16));
EngineLoop.SetField(ryder, "renderTextureSmall", small);
ryderObject.SetActive(true);

// The puppy: brain and body beside it, a backpack and a default mesh, a particle attachment.
GameObject puppyObject = Inactive("Chase");
puppyObject.AddComponent<PPActorBrainCharacterPuppy>();
// Adding the body also adds the CharacterController and Animator it requires, which its Awake
// looks up and which the Bark check reads later.
PPActorBodyCharacterPuppy body = puppyObject.AddComponent<PPActorBodyCharacterPuppy>();
PPActorCharacterPuppy puppy = puppyObject.AddComponent<PPActorCharacterPuppy>();
// The backpack starts inactive and the model active, so the mesh calls below show each one
// changing.
GameObject backpack = Inactive("Backpack", puppyObject);
GameObject defaultMesh = new GameObject("Model");
defaultMesh.transform.SetParent(puppyObject.transform);
EngineLoop.SetField(body, "backpackMeshObjectsAbility1", new[] { backpack });
EngineLoop.SetField(body, "defaultMeshObjects", new[] { defaultMesh });
// The body's AbilityChoice reads this field; the backpack call below names Ability1 directly, so
// this choice does not decide which backpack is shown.
EngineLoop.SetField(body, "abilityChoice", PuppyAbilityChoice.Ability2);
// Activation wakes the body, which registers for updates; from here each frame moves it, and the
// first Move lands it on the y = 0 ground that Jump needs.
puppyObject.SetActive(true);
PPActorCharacterPuppyAttachmentParticles particles = new GameObject("Bubbles").AddComponent<PPActorCharacterPuppyAttachmentParticles>();
GameObject victimObject = new GameObject("Crate");
BritetoActor victim = victimObject.AddComponent<BritetoActor>();
DamageModule victimDamage = victimObject.AddComponent<DamageModule>();

Run(1f);
Console.WriteLine($"AutoRotate constant: turned to y = {spinner.transform.eulerAngles.y:0} degrees in 1 second");
// 3.5 seconds in all: the 1 s run before and 2.5 s here.
Run(2.5f);
Console.WriteLine($"AutoRotate random: turned to y = {wanderer.transform.eulerAngles.y:0} degrees after 3.5 seconds, 20 to 40 a turn");

// Both entries are sent by message, as physics would send them; the ball comes first and the
// player second.
trigger.SendMessage("OnTriggerEnter", new GameObject("Ball").AddComponent<Collider>());
trigger.SendMessage("OnTriggerEnter", playerCollider);
// 1.5 s, longer than the 1 s fadeTime given to the light manager.
Run(1.5f);
Console.WriteLine($"LightTrigger: the player's entry toggled the lights; rig B is {(rigB.activeSelf ? "on" : "off")}, rig A is {(rigA.activeSelf ? "on" : "off")}");
Console.WriteLine($"LightManager: faded ambient to {RenderSettings.ambientSkyColor}, light A to {lightA.color}, light B to {lightB.color}");

PPActorCharacterPupPadRyder.SetAsActive(true);
ryder.ToggleRenderTexture(false);
ryder.SetTalkState(true);
// Read before the frames that follow, so the print can show the variation before and after the
// talking states.
int firstId = ryderAnimator.GetInteger("TalkAnimID");
// Nothing drives the animator's states here, so Play moves it into each talking state in turn,
// with one frame after each.
ryderAnimator.Play("ryder_talking");
Run(0.25f);
ryderAnimator.Play("ryder_talking_idle");
Run(0.25f);
Console.WriteLine($"PupPadRyder: camera {(ryderCamera.enabled ? "on" : "off")} at aspect {ryderCamera.aspect} on the small texture {(ryderCamera.targetTexture == small ? "yes" : "no")}, "
    + $"talking {ryderAnimator.GetBool("IsTalking")}, variation {firstId} then {ryderAnimator.GetInteger("TalkAnimID")}");

// Subscribed before the collision is sent, so the handler prints it.
particles.OnParticleCollided += other => Console.WriteLine($"PuppyAttachmentParticles: bubbles hit {other.name}");
particles.gameObject.SendMessage("OnParticleCollision", victimObject);

puppy.SetFollowTarget(player);
puppy.AddGoalState(BritetoActorBrain.GoalState.Follow);
puppy.SetCanPerformAbility();
PPActorBrainCharacterPuppy brain = puppyObject.GetComponent<PPActorBrainCharacterPuppy>();
// Read between the add and the remove; the brain holds goal states in a set, so adding Follow
// twice would still need only one remove.
bool following = brain.HasGoalState(BritetoActorBrain.GoalState.Follow);
puppy.RemoveGoalState(BritetoActorBrain.GoalState.Follow);
Console.WriteLine($"Puppy brain: follows {puppy.GetFollowTarget().name}, goal Follow added {following} then held {brain.HasGoalState(BritetoActorBrain.GoalState.Follow)}, "
    + $"may use {puppy.AbilityChoice} {brain.CanPerformAbility}");
puppy.SetCustomJumpHeight(0.5f);
// With CustomJumpHeight 0.5, Jump sets velocity.y to sqrt(2 * 9.81 * 1.5) ≈ 5.42; gravity is
// applied before each Move, so at 0.02 s frames the peak comes to about 1.45, a little under 1.5,
// and the body lands after about 55 frames.
body.Jump();
float highest = 0f;
for (int i = 0; i < 100; i++)
{
    EngineLoop.RunFrame(0.02f);
    highest = Math.Max(highest, puppyObject.transform.position.y);
}
// After landing, velocity.y is reset and Move reports zero velocity, so the timer runs from the
// frame after landing through frame 100, near 0.9 s.
Console.WriteLine($"Puppy body: jumped {highest:0.00} high with 0.5 extra, grounded {puppy.IsCharacterPuppyGrounded()}, idle {puppy.IsCharacterPhysicsIdle()} for {puppy.InactivityTimer:0.0} s");
puppy.SetCustomVelocity(2f);
Run(1f);
// Back to zero before the water test, so only the body's own vertical motion acts.
puppy.SetCustomVelocity(Vector3.zero);
// Set straight on the transform; Move starts from the transform's position, so the body continues
// from here at y = 3.
puppyObject.transform.position = new Vector3(2f, 3f, 0f);
// In water velocity.y is zeroed every frame, so with no custom velocity the body stays at y = 3.
puppy.SetIsInWater(true);
Run(1f);
float floating = puppyObject.transform.position.y;
puppy.SetIsInWater(false);
// Out of water, velocity.y falls by 2.45 per 0.25 s frame: y goes 3 to 2.39 to 1.16, and the third
// frame's move would end at -0.68, so it is clamped to the ground at 0 and stays there on the
// fourth.
Run(1f);
Console.WriteLine($"Puppy body: steered to x = {puppyObject.transform.position.x:0.0}, floated at y = {floating:0.0} in water and fell to {puppyObject.transform.position.y:0.0} out of it");
// Disabled makes UpdateScript return before Move, so the velocity set next never moves the body.
puppy.SetCharacterBehaviour(PPActorBodyCharacterPuppy.CharacterBehaviour.Disabled);
puppy.SetCustomVelocity(new Vector3(0f, 0f, 2f));
Run(1f);
Console.WriteLine($"Puppy body: {puppy.ActiveCharacterBehaviour}, physics disabled {puppy.IsCharacterPhysicsDisabled()}, held at z = {puppyObject.transform.position.z:0.0}");
// Trace with Jump as bit 1: set 0 gives false, append 1 gives true, clear 1 gives false again, and
// the reset restores the default of Jump, true.
puppy.SetCharacterActionFlags(0);
bool jumpSet = puppy.IsCharacterActionEnabled(PPActorBodyCharacterPuppy.CharacterActionFlags.Jump);
puppy.AppendCharacterActionFlags((int)PPActorBodyCharacterPuppy.CharacterActionFlags.Jump);
bool jumpAppended = puppy.IsCharacterActionEnabled(PPActorBodyCharacterPuppy.CharacterActionFlags.Jump);
puppy.ClearCharacterActionFlags((int)PPActorBodyCharacterPuppy.CharacterActionFlags.Jump);
bool jumpCleared = puppy.IsCharacterActionEnabled(PPActorBodyCharacterPuppy.CharacterActionFlags.Jump);
puppy.ResetCharacterActionFlagsToDefault();
Console.WriteLine($"Puppy actions: Jump after set to none {jumpSet}, appended {jumpAppended}, cleared {jumpCleared}, "
    + $"reset to default {puppy.IsCharacterActionEnabled(PPActorBodyCharacterPuppy.CharacterActionFlags.Jump)}");
// SetTrigger marks the Bark parameter true, which GetBool reads below.
puppy.SetAnimEvent("Bark");
puppy.SetBackpackMeshObjectsEnabled(PuppyAbilityChoice.Ability1, true);
puppy.SetDefaultMeshObjectsEnabled(false);
Console.WriteLine($"Puppy meshes: Bark triggered {body.GetComponent<Animator>().GetBool("Bark")}, backpack {(backpack.activeSelf ? "shown" : "hidden")}, model {(defaultMesh.activeSelf ? "shown" : "hidden")}");
// The body only raises OnDoDamage; the crate's health falls from 100 to 75, and LastAttacker
// leaves null, only once a handler passes the hit on to its DamageModule.
body.DoDamage(Animator.StringToHash("Bubbles"), victim, 25f, new DamageModule.UserDamageData());
Console.WriteLine($"Puppy damage: the crate's health is {victimDamage.Health}, dealt by {victimDamage.LastAttacker.GetType().Name}");
// Both are set first, so the print shows ClearActiveAbilities emptying them rather than their
// never having been set.
puppy.ActivePuppyAbilityActor = new GameObject("BubbleCannon").AddComponent<PPActorPuppyAbility>();
puppy.ActiveTrampoline = new GameObject("Trampoline").AddComponent<PPActorTrampoline>();
puppy.ClearActiveAbilities();
Console.WriteLine($"Puppy abilities: cleared {puppy.ActivePuppyAbilityActor == null && puppy.ActiveTrampoline == null}");

PPStateMachine stateMachine = new PPStateMachine();
// The handler is attached before SetState, so the change is printed.
stateMachine.OnStateChange += machine => Console.WriteLine($"PPStateMachine: changed to state {machine.CurrentState}");
stateMachine.SetState(2);
