// The start: it does the engine's part for the game's scripts. It builds each scene's objects in code (no
// scene files, no art), runs frames of the engine stand-in and takes the player's clicks as typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Each frame advances this many unscaled seconds; Engine.Frame multiplies it by
    /// Time.timeScale, so at a scale of 1.05 one frame is 0.021 game seconds.
    /// </summary>
    const float Step = 0.02f;
    static readonly Vector3 Low = new Vector3(10, 0, 0), High = new Vector3(10, 3, 0);
    /// <summary>
    /// These templates are built with the prefab flag, so they stay out of Engine.objects and only
    /// their copies act. Each has the named component, a Rigidbody2D and a 1 by 1 Collider2D, and a
    /// name equal to its tag, which Count and Touch match on.
    /// </summary>
    static readonly GameObject obstacle = Prefab("Obstaculo", typeof(ControlObstaculo)), vida = Prefab("VidaE", typeof(vidacontroller)),
        fin = Prefab("Fin", typeof(ControlObstaculo)), inicio = Prefab("Inicio", typeof(ControlObstaculo));
    /// <summary>
    /// The Application.quitting handler sets this; Main stops reading commands once it is true.
    /// </summary>
    public static bool quit;

    /// <summary>
    /// Scenes are added in build order, so their indices run Menu 0, Runner 1, Parte1 2, Nivel2 3,
    /// Nivel3 4, Nivel4 5, Nivel5 6 and Final 7, and Begin's scene 0 is the menu. A fill runs only
    /// when SceneManager applies a load, after the old objects are cleared.
    /// </summary>
    static Example()
    {
        SceneManager.scenes.Add(("Menu", () =>
        {
            new GameObject("Control").AddComponent<Control>();
            new GameObject("Niveles").AddComponent<niveles>();
        }));
        // Each level passes its hit damage and its generators as field name, component type,
        // template and spot; a field name that neither game class declares still gets a running
        // generator, only unreferenced.
        SceneManager.scenes.Add(("Runner", () => Level<PlayerController, MoverFondo>(10,
            ("obstacleGenerator", typeof(Generador), obstacle, Low), ("vidaGenerator", typeof(GeneradorVida), vida, Low))));
        SceneManager.scenes.Add(("Parte1", () => new GameObject("Game").AddComponent<Parte1>()));
        SceneManager.scenes.Add(("Nivel2", () => Level<PlayerControllerR, MoverFondoR>(5,
            ("obstacleGenerator", typeof(Generador2), obstacle, Low), ("vidaGenerator", typeof(GeneradorVida), vida, High),
            ("finGenerator", typeof(GeneradorFinal), fin, High), ("incioGenerator", typeof(GeneradorOb), inicio, High))));
        SceneManager.scenes.Add(("Nivel3", () => Level<PlayerControllerS, MoverFondoS>(10,
            ("obstacleGenerator", typeof(GeneradorOb), obstacle, Low), ("vidaGenerator", typeof(GeneradorVida), vida, Low),
            ("finGenerator", typeof(GeneradorFinal), fin, High), ("incioGenerator", typeof(Generador3), inicio, High))));
        SceneManager.scenes.Add(("Nivel4", () =>
        {
            Level<PlayerController4, MoverFondo4>(10,
                ("obstacleGenerator", typeof(Generador3), obstacle, Low), ("vidaGenerator", typeof(GeneradorVida), vida, Low),
                ("finGenerator", typeof(Generador2), fin, High), ("incioGenerator", typeof(GeneradorFinal), inicio, High));
            var enemigo = new GameObject("Enemigo").AddComponent<enemigoaleatorio>();
            enemigo.transform.position = new Vector3(8, 0, 0);
            enemigo.pos = enemigo.transform;
            enemigo.objetosaleatorios = new[] { obstacle, vida };
        }));
        SceneManager.scenes.Add(("Nivel5", () => Level<PlayerController5, MoverFondo5>(2,
            ("obstacleGenerator", typeof(Generador), obstacle, Low), ("obstacleGenerator1", typeof(Generador2), obstacle, Low),
            ("obstacleGenerator2", typeof(Generador3), obstacle, Low), ("obstacleGenerator3", typeof(GeneradorOb), obstacle, Low),
            ("vidaGenerator", typeof(GeneradorVida), vida, Low), ("finGenerator", typeof(Generador5), fin, High),
            ("incioGenerator", typeof(GeneradorFinal), inicio, High))));
        SceneManager.scenes.Add(("Final", () => new GameObject("Game").AddComponent<MoverFondo6>()));
        Application.quitting += () =>
        {
            quit = true;
            Console.WriteLine("Application.Quit");
        };
    }

    static GameObject Prefab(string tag, Type mover)
    {
        var prefab = new GameObject(tag, true) { tag = tag };
        prefab.AddComponent(mover);
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<Collider2D>();
        return prefab;
    }

    // A level: the player first, so that it updates before the Game object, then its UI, generators and Destructor.
    static void Level<TPlayer, TGame>(float daDebola, params (string field, Type kind, GameObject prefab, Vector3 spot)[] generators)
        where TPlayer : MonoBehaviour where TGame : MonoBehaviour
    {
        var player = new GameObject("Player");
        var controller = player.AddComponent<TPlayer>();
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
        // maxValue must be set before value: the setter clamps to minValue..maxValue, and with the
        // default maximum of 1 a value of 100 would be stored as 1.
        var slider = player.AddComponent<Slider>();
        slider.maxValue = 100;
        slider.value = 100;
        var game = new GameObject("Game");
        var mover = game.AddComponent<TGame>();
        Set(mover, "background", new GameObject("background").AddComponent<RawImage>());
        Set(mover, "ground", new GameObject("ground").AddComponent<RawImage>());
        Set(mover, "uiStandby", new GameObject("uiStandby"));
        var marcador = new GameObject("uiMarcador");
        marcador.SetActive(false);
        Set(mover, "uiMarcador", marcador);
        Set(mover, "pointsText", marcador.AddComponent<Text>());
        var salud = new GameObject("uiSlader");
        salud.SetActive(false);
        Set(mover, "uiSlader", salud);
        Set(mover, "player", player);
        Set(controller, "VidaSlider", slider);
        Set(controller, "DaDebola", daDebola);
        Set(controller, "game", game);
        foreach (var g in generators)
        {
            var generator = new GameObject(g.field);
            generator.transform.position = g.spot;
            var component = generator.AddComponent(g.kind);
            Set(component, "obstaclePrebaf", g.prefab);
            // The timer is four seconds for the obstacle template and ten for any other, chosen by
            // reference to the template rather than by generator kind, so every fin, inicio or
            // vida generator gets 10.
            Set(component, "generatorTimer", g.prefab == obstacle ? 4f : 10f);
            Set(mover, g.field, generator);
            Set(controller, g.field, generator);
        }
        var destructor = new GameObject("Destructor") { tag = "Destructor" };
        destructor.transform.position = new Vector3(-5, 0, 0);
        // Placed at x -5, the 1 by 20 box spans y -10 to 10, so it reaches objects coming from
        // both the Low and High spots.
        destructor.AddComponent<Collider2D>().size = new Vector2(1, 20);
    }

    // Wires a field by name, as the editor does, where the class has it.
    static void Set(object target, string field, object value)
    {
        // Type.GetField with only a name finds public fields; when there is none the
        // null-conditional skips the call, so a misspelt name fails silently.
        target.GetType().GetField(field)?.SetValue(target, value);
    }

    public static GameObject Find(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name);
    }

    static object Get(object target, string field)
    {
        return target?.GetType().GetField(field)?.GetValue(target);
    }

    // Loads scene 0 at once, with normal time.
    public static void Begin()
    {
        // quit and timeScale are static and outlive scenes, so each start, and so each test,
        // resets them.
        quit = false;
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
        // LoadScene only marks scene 0 pending; EndFrame applies it without running a frame, so
        // the menu is built but none of its scripts has started.
        Engine.EndFrame();
    }

    public static void Click()
    {
        Engine.Frame(Step, true);
    }

    public static void Wait(float seconds)
    {
        // Runs seconds divided by the step, rounded, frames of unscaled time: 1 second is 50
        // frames and 35.1 is 1755; game time runs faster once timeScale exceeds 1.
        for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
            Engine.Frame(Step, false);
    }

    public static void Button(string name, string method, string arg = null)
    {
        var target = Find(name);
        if (target == null)
            Console.WriteLine("No object " + name + " in this scene.");
        else
            target.SendMessage(method, arg);
        // This frame's EndFrame applies any scene load the message asked for, so the next command
        // sees the new scene.
        Engine.Frame(Step, false);
    }

    // The player meets a trigger of that tag at its spot; the next frame's physics reports it. True if the game left it.
    public static bool Touch(string tag)
    {
        var player = Find("Player");
        if (player == null)
        {
            Console.WriteLine("No Player in this scene.");
            return false;
        }
        // The 1 by 1 box at the player's spot overlaps the player's collider, so the next physics
        // step calls OnTriggerEnter2D on the player's scripts with it.
        var thing = new GameObject(tag) { tag = tag };
        thing.transform.position = player.transform.position;
        thing.AddComponent<Collider2D>();
        Engine.Frame(Step, false);
        // Remove fails when the game destroyed the thing or a scene load cleared the list, so a
        // touch that changes scene also gives false; otherwise the thing is taken out here and
        // never touches again.
        return Engine.objects.Remove(thing);
    }

    public static int Count(string tag)
    {
        return Engine.objects.Count(o => o.tag == tag);
    }

    public static string Status()
    {
        var scene = SceneManager.GetActiveScene();
        // Every lookup here is null-safe, so scenes without a player or game print blank parts
        // instead of failing.
        var game = Find("Game")?.GetComponent<MonoBehaviour>();
        var player = Find("Player");
        return string.Join(" | ", scene.name + " #" + scene.buildIndex,
            game?.GetType().Name + " " + Get(game, "gameState"),
            (Get(game, "pointsText") as Text)?.text,
            "health " + player?.GetComponent<Slider>().value,
            "anim " + player?.GetComponent<Animator>().state,
            "timeScale " + Time.timeScale.ToString("0.00", CultureInfo.InvariantCulture),
            "scroll " + Scroll(game, "background") + " " + Scroll(game, "ground"),
            "shown " + string.Join(" ", Engine.objects.Where(o => o.name.StartsWith("ui") && o.activeSelf).Select(o => o.name)),
            string.Join(" ", Engine.objects.Where(o => o.tag != "Untagged").GroupBy(o => o.tag).Select(g => g.Key + " " + g.Count())));
    }

    static string Scroll(object game, string field)
    {
        return (Get(game, field) as RawImage)?.uvRect.x.ToString("0.000", CultureInfo.InvariantCulture);
    }

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        // Each command needs its word count, or else the help is printed; the status follows
        // either way.
        if (words[0] == "click")
            Click();
        else if (words[0] == "wait" && words.Length == 2)
            Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
        else if (words[0] == "button" && words.Length >= 3)
            Button(words[1], words[2], words.Length > 3 ? words[3] : null);
        else if (words[0] == "touch" && words.Length == 2)
            Touch(words[1]);
        else
            Console.WriteLine("Commands: click, wait SECONDS, button OBJECT METHOD [ARG], touch TAG.");
        Console.WriteLine(Status());
    }

    public static void Main()
    {
        Begin();
        Console.WriteLine(Status());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            Run(line);
    }
}
