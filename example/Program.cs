// Plays the Unity engine's part as the host: builds the scene, then runs the frames of each input line at 60 a second.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The prefab is a bare GameObject that is never added to Engine.scene, so it gets no Start, Update
// or collisions and only serves as the template that Instantiate copies.
GameObject Prefab(string tag, float radius)
{
    GameObject prefab = new GameObject { tag = tag };
    prefab.AddComponent<Collider2D>().radius = radius;
    return prefab;
}

GameObject Put(string tag, float radius, float x, float y)
{
    return Object.Instantiate(Prefab(tag, radius), new Vector3(x, y, 0), Quaternion.identity);
}

GameObject playerObject = Put("Player", 0.2f, 0, -3);
playerObject.AddComponent<Text>().text = "HP : 100";
Player player = playerObject.AddComponent<Player>();
player.speed = 5;
player.Bullet = Prefab("Player_Bullet", 0.1f);
// Instantiate copies the prefab's components when it is called, so a component added here still
// reaches every bullet made later.
player.Bullet.AddComponent<Bullet>();

GM spawner = Put("Untagged", 0.1f, 0, 3).AddComponent<GM>();
spawner.waitingTime = 0.5f;
spawner.EnemyBullet = Prefab("Enemy", 0.1f);
spawner.EnemyBullet.AddComponent<EnemyBullet>().speed = 2;

Put("Reflect", 0.3f, 0, 0).AddComponent<Mirror1>();
Put("Reflect2", 0.3f, 2, 0.4f);

EnemyBullet2 chaser = Put("Enemy", 0.2f, -2, 4).AddComponent<EnemyBullet2>();
chaser.target = playerObject.transform;
chaser.EnemyBullet = Prefab("Enemy", 0.1f);
EnemyBullet4 drop = chaser.EnemyBullet.AddComponent<EnemyBullet4>();
drop.Bullet = Prefab("Enemy", 0.1f);
drop.Bullet.AddComponent<EnemyBullet5>();
drop.Point = Prefab("Point", 0.1f);
drop.Point.AddComponent<EnemyBullet5>();

Rain rain = Put("Untagged", 0.1f, 0, 0).AddComponent<Rain>();
rain.bullet = Prefab("Enemy", 0.1f);
rain.bullet.AddComponent<EnemyBullet3>();

string line;
while ((line = Console.ReadLine()) != null)
{
    int frames = 1;
    // Axis values hold for every frame of this line and are cleared at the next. A word with '='
    // sets an axis, a bare integer sets the frame count (the last one wins), and any other word
    // must name a KeyCode or Enum.Parse throws. For example, "Horizontal=1 30 Keypad8" runs 30
    // frames, half a second, with the horizontal axis at 1.
    Input.axes.Clear();
    foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
    {
        string[] axis = word.Split('=');
        if (axis.Length == 2)
            Input.axes[axis[0]] = float.Parse(axis[1]);
        else if (int.TryParse(word, out int count))
            frames = count;
        else
            Input.keysDown.Add(Enum.Parse<KeyCode>(word));
    }
    // Engine.Frame clears keysDown at the end of each frame, so a key from this line is down only
    // in its first frame.
    for (int i = 0; i < frames; i++)
        Engine.Frame(1 / 60f);
    Vector3 p = playerObject.transform.position;
    // Tags are listed in the order they first appear in the scene.
    string counts = string.Join(" ", Engine.scene.GroupBy(o => o.tag).Select(g => g.Key + "=" + g.Count()));
    Console.WriteLine($"player ({p.x:0.00}, {p.y:0.00}) {playerObject.GetComponent<Text>().text} | {counts}");
}
