/*
 * Builds scene 0 entirely from code. It creates a game manager, the game-over text, a
 * colour-changing background, a physics-driven character, a ground hung under a destroyer, and
 * spawners carried 12 units ahead of the character, each given prefab templates. Templates come
 * from Engine.Prefab, which takes them out of the scene list. Only their Instantiate copies then
 * run and collide. Box and Hang return the object they were given, so calls chain.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Scene0
{
    public static void Build()
    {
        new GameObject("_GameManager").AddComponent<GameManager>();
        new GameObject("GameOver").AddComponent<Text>();
        GameObject bg = new GameObject("BG");
        bg.AddComponent<Renderer>();
        bg.AddComponent<ChangeColorBG>().every = 1;

        // The 0.8-high box centred at y 0.4 has its bottom at 0, exactly on the ground's top, so
        // the character starts out standing.
        GameObject character = Box(new GameObject("character"), 0.8f, 0.8f, false);
        character.transform.position = new Vector3(0, 0.4f, 0);
        character.AddComponent<Rigidbody2D>();
        character.AddComponent<Animator>().SetBool("baby", true);
        character.AddComponent<Player>().AudioTheme = character.AddComponent<AudioSource>();
        Hang(new GameObject("MainCamera"), character, 0, 0);

        GameObject destroyer = Box(new GameObject("Destroyer"), 1, 40, true);
        destroyer.transform.position = new Vector3(-10, 0, 0);
        destroyer.AddComponent<DestroyerCollider>();
        // Hung at local (10, -0.5) on the destroyer placed at x -10, the ground starts at world
        // (0, -0.5).
        GameObject ground = Hang(new GameObject("Ground"), destroyer, 10, -0.5f);
        ground.tag = "FloorColl";
        // This adds two colliders: a solid 40×1 box whose top is at y 0 to land on, and a 40×1.2
        // trigger reaching 0.1 higher, which the standing character overlaps. GetComponent returns
        // the solid one, added first.
        Box(Box(ground, 40, 1, false), 40, 1.2f, true);

        GameObject floor = Prefab("Floor", "SpawFloor", 0.2f, 1);
        // The offset puts the floor's collider 5 units right of its position, so the first piece
        // at x 5 has its box at x 10. Clones copy the offset.
        floor.GetComponent<BoxCollider2D>().offset = new Vector2(5, 0);
        Object.Instantiate(floor, new Vector3(5, -0.28f, 3), Quaternion.identity);
        Box(Hang(new GameObject("SpawFlor"), destroyer, 18, -0.28f), 0.2f, 1, true).AddComponent<SpawFlor>().objectSpaw = floor;

        SpawGoodItens goodItens = Spawner<SpawGoodItens>(character);
        goodItens.Itensfase2 = Prefabs("GI", "Piao", "Bola", "Livro");
        goodItens.Itensfase3 = Prefabs("GI", "Carro", "Casa", "Festa", "Dim", "Sexo", "Trampo");
        goodItens.spawnTime = 2;
        GameObject[] badItens = Prefabs("BI", "Cigarro", "Cerveja", "Briga");
        for (int i = 0; i < badItens.Length; i++)
        {
            // Every one of these spawner objects is named "spaw", so GameObject.Find("spaw")
            // returns the first, whose prefab is Cigarro.
            spaw spawner = Spawner<spaw>(character);
            spawner.itenSpaw = i + 1;
            spawner.objectSpaw = badItens[i];
            spawner.spawnTime = 3 + i;
        }

        GameObject plataform = Box(Prefab("Plataform", "Plataform", 3, 0.3f), 3, 0.2f, false);
        plataform.AddComponent<Plataform>();
        SpawPlataform spawPlataform = Spawner<SpawPlataform>(character);
        spawPlataform.Plataform = plataform;
        spawPlataform.spawnTime = 1.5f;
        SpawPredios spawPredios = Spawner<SpawPredios>(character);
        spawPredios.Predios = Prefabs("Untagged", "Predio", "Torre", "Igreja");
        spawPredios.spawnTime = 2.5f;
        SpawSmoke spawSmoke = Spawner<SpawSmoke>(character);
        spawSmoke.SmokeSpawn = Prefab("Smoke", "Untagged", 1, 1);
        spawSmoke.positionSmoke = Hang(new GameObject("PositionSmoke"), character, 0, 0);

        GameObject[] firstItens = Prefabs("GI", "Chupeta", "Mamadeira", "Chocalho");
        for (int i = 0; i < firstItens.Length; i++)
        {
            Object.Instantiate(firstItens[i], new Vector3(4 + 2 * i, 0.4f, 2), Quaternion.identity);
        }
    }

    static T Spawner<T>(GameObject character) where T : MonoBehaviour, new()
    {
        // The spawner is parented to the character at local (12, 0), so it stays 12 units ahead as
        // the character moves.
        return Hang(new GameObject(typeof(T).Name), character, 12, 0).AddComponent<T>();
    }

    static GameObject Box(GameObject gameObject, float width, float height, bool isTrigger)
    {
        BoxCollider2D box = gameObject.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = isTrigger;
        return gameObject;
    }

    static GameObject Hang(GameObject child, GameObject parent, float x, float y)
    {
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(x, y, 0);
        return child;
    }

    /// <summary>
    /// The tag is set on the template, and Instantiate copies it to every clone.
    /// </summary>
    static GameObject Prefab(string name, string tag, float width, float height)
    {
        GameObject prefab = Box(Engine.Prefab(new GameObject(name)), width, height, true);
        prefab.tag = tag;
        return prefab;
    }

    static GameObject[] Prefabs(string tag, params string[] names)
    {
        return System.Array.ConvertAll(names, name => Prefab(name, tag, 1, 1));
    }
}
