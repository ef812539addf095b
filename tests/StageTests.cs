/*
 * Builds beat and street scenes from bare GameObjects, wiring each component's public fields by
 * hand, then advances time with Sandbox.Run. Play on a beat hides its queue object, shows the live
 * ones, starts a count of 4 that drops once a beat, fills the progress bar over four beats and
 * times the tweens to half a beat. UpdateTime rescales those tween durations. The street tests
 * spawn a car from a CarSpawner and feed colliders to TrafficLightTrigger, checking the lights and
 * whether more cars spawn.
 */
using UnityEngine;
using Xunit;

public class StageTests {
  /// <summary>
  /// This gives each part its own GameObject named after its role, so Find and the asserts can tell
  /// the parts apart.
  /// </summary>
  private static T Part<T>(string name) where T : Component {
    return new GameObject(name).AddComponent<T>();
  }

  [Fact]
  public void NodBeatGoesLiveFillsOverFourBeatsAndCountsDownOnceABeat() {
    Application.LoadLevel("Beats");
    NodBeat nod = Part<NodBeat>("Nod");
    nod.queueObject = new GameObject("Queue");
    nod.liveBeat = new GameObject("Live");
    nod.liveLabel = new GameObject("LiveLabel");
    nod.liveBeat.SetActive(false);
    nod.liveLabel.SetActive(false);
    nod.progressBar = Part<UISprite>("Bar");
    nod.countLabel = Part<UILabel>("Count");
    nod.labelPosition = Part<TweenPosition>("Label");
    nod.bodyPosition = Part<TweenPosition>("Body");
    // Half a second per beat makes four beats last 2 seconds and the tweens 0.25 seconds.
    nod.Play(0.5f);
    Assert.False(nod.queueObject.activeSelf);
    Assert.True(nod.liveBeat.activeSelf && nod.liveLabel.activeSelf);
    Assert.Equal("4", nod.countLabel.text);
    Assert.Equal(0.25f, nod.bodyPosition.duration);
    Assert.Equal(0.25f, nod.labelPosition.duration);
    Sandbox.Run(1.1f);
    // Two beats of 0.5 seconds pass in 1.1 seconds, so 4 drops to 2, and the bar is 1.1 / 2 = 0.55
    // full.
    Assert.Equal("2", nod.countLabel.text);
    Assert.Equal(0.55f, nod.progressBar.fillAmount, 0.02f);
    nod.UpdateTime(1f);
    // A 1 second beat gives tweens of half that, 0.5.
    Assert.Equal(0.5f, nod.bodyPosition.duration);
    Assert.Equal(0.5f, nod.labelPosition.duration);
    Sandbox.Run(0.5f);
    Assert.Equal("1", nod.countLabel.text);
    Assert.Equal(0.8f, nod.progressBar.fillAmount, 0.02f);
  }

  [Fact]
  public void PeckAndShrugBeatsGoLiveAndTimeTheirTweensToHalfABeat() {
    Application.LoadLevel("Beats");
    PeckBeat peck = Part<PeckBeat>("Peck");
    peck.queueObject = new GameObject("Queue");
    peck.liveBeat = new GameObject("Live");
    peck.progressBar = Part<UISprite>("Bar");
    peck.countLabel = Part<UILabel>("Count");
    peck.labelPosition = Part<TweenPosition>("Label");
    peck.Play(1f);
    ShrugBeat shrug = Part<ShrugBeat>("Shrug");
    // Shrug reuses Peck's objects the other way round: its queue is Peck's live beat, which Play
    // just showed, and its live beat is Peck's hidden queue.
    shrug.queueObject = peck.liveBeat;
    shrug.liveBeat = peck.queueObject;
    shrug.liveLabel = new GameObject("LiveLabel");
    shrug.progressBar = Part<UISprite>("Bar");
    shrug.countLabel = Part<UILabel>("Count");
    shrug.labelPosition = Part<TweenPosition>("Label");
    shrug.labelRotation = Part<TweenRotation>("LabelTurn");
    shrug.bodyRotation = Part<TweenRotation>("BodyTurn");
    Sandbox.Run(1.1f);
    Assert.Equal("3", peck.countLabel.text);
    Assert.Equal(0.5f, peck.labelPosition.duration);
    // At one second per beat, 1.1 seconds makes 4 drop to 3 and fills 1.1 / 4 = 0.275.
    Assert.Equal(0.275f, peck.progressBar.fillAmount, 0.02f);
    shrug.Play(0.5f);
    // Shrug's Play must reverse what Peck's Play did to the shared objects.
    Assert.True(shrug.liveBeat.activeSelf && !shrug.queueObject.activeSelf);
    Assert.Equal("4", shrug.countLabel.text);
    Assert.Equal(0.25f, shrug.bodyRotation.duration);
    peck.UpdateTime(0.5f);
    shrug.UpdateTime(1f);
    // Peck's new 0.5 second beat halves its label tween to 0.25.
    Assert.Equal(0.25f, peck.labelPosition.duration);
    Assert.Equal(0.5f, shrug.labelRotation.duration);
    Assert.Equal(0.5f, shrug.labelPosition.duration);
    Assert.Equal(0.5f, shrug.bodyRotation.duration);
    Sandbox.Run(0.6f);
    // 0.6 seconds is more than Shrug's first half-second beat, so its count drops from 4 to 3.
    Assert.Equal("3", shrug.countLabel.text);
  }

  private static TrafficLightTrigger Street(GameObject red, GameObject green) {
    Application.LoadLevel("Street");
    GameObject car = new GameObject("Civil Car");
    // The prefab stays inactive, so only spawned copies take part in the scene.
    car.SetActive(false);
    car.AddComponent<Collider>();
    CarSpawner spawner = Part<CarSpawner>("Spawner");
    spawner.carPrefab = car;
    spawner.transform.position = new Vector3(5, 0, 0);
    TrafficLightTrigger trigger = Part<TrafficLightTrigger>("Trigger");
    trigger.carSpawners = new[] { spawner };
    trigger.redLights = new[] { red };
    trigger.greenLights = new[] { green };
    green.SetActive(false);
    // The test expects one car spawned at the spawner after 3.1 seconds.
    Sandbox.Run(3.1f);
    return trigger;
  }

  private static Collider NextCar() {
    // Removing the current car and waiting another 3.1 seconds shows whether the spawner still
    // makes cars, giving null when none appears.
    Object.Destroy(GameObject.Find("Civil Car"));
    Sandbox.Run(3.1f);
    GameObject next = GameObject.Find("Civil Car");
    return next ? next.GetComponent<Collider>() : null;
  }

  [Fact]
  public void ACivilCarStopsTheSpawnersAndSometimesTurnsTheLightsGreen() {
    GameObject red = new GameObject("Red"), green = new GameObject("Green");
    TrafficLightTrigger trigger = Street(red, green);
    Collider car = GameObject.Find("Civil Car").GetComponent<Collider>();
    // The positions are compared as strings, so only the printed precision must match.
    Assert.Equal(new Vector3(5, 0, 0).ToString(), car.transform.position.ToString());
    // A fixed seed makes the random green change repeat, and up to 20 entries give it room to
    // happen.
    Random.InitState(1);
    for (int i = 0; i < 20 && !green.activeSelf; i++) {
      trigger.OnTriggerEnter(car);
    }
    Assert.True(green.activeSelf && !red.activeSelf);
    // Once the lights turn green the spawners stop, so no next car appears.
    Assert.Null(NextCar());
  }

  [Fact]
  public void AnotherCarPassesTheTrigger() {
    GameObject red = new GameObject("Red"), green = new GameObject("Green");
    TrafficLightTrigger trigger = Street(red, green);
    // The trigger must tell this Truck from a Civil Car.
    Collider truck = Part<Collider>("Truck");
    for (int i = 0; i < 20; i++) {
      trigger.OnTriggerEnter(truck);
    }
    // After 20 entries by a non-civil collider the lights stay red and the spawner keeps making
    // cars.
    Assert.True(red.activeSelf && !green.activeSelf);
    Assert.NotNull(NextCar());
  }
}
