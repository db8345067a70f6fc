using System;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.dispatcher.eventdispatcher.api;

// Loads the scene, then takes typed lines: "click NAME" and "send EVENT [NUMBER]". After each it
// prints the events dispatched during it and the visible screen.
Scene.Load();
Show();
string line;
while ((line = Console.ReadLine()) != null) {
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    Scene.events.Clear();
    try {
        if (words.Length > 1 && words[0] == "click") {
            if (!Scene.Click(words[1])) Console.WriteLine("no active object named " + words[1]);
        } else if (words.Length > 1 && words[0] == "send") {
            if (Enum.TryParse(words[1], out ApplicationCmd cmd) && Enum.IsDefined(cmd)) {
                Scene.context.dispatcher.Dispatch(cmd, words.Length > 2 ? int.Parse(words[2]) : null);
            } else {
                Console.WriteLine("no event named " + words[1]);
            }
        } else {
            Console.WriteLine("commands: click NAME, send EVENT [NUMBER]");
        }
    } catch (Exception e) {
        // Printed as Unity's console would; the program goes on.
        Console.WriteLine(e);
    }
    Show();
}

void Show() {
    foreach (IEvent e in Scene.events) Console.WriteLine("event " + e.type + (e.data == null ? "" : " " + e.data));
    Print(Scene.root, "");
    Console.WriteLine();
}

// Each active object with a Text, or an enabled Image: its sprite, its colour when not white,
// its fill when below 1.
void Print(GameObject go, string indent) {
    if (!go.activeInHierarchy) return;
    Text text = go.GetComponent<Text>();
    Image image = go.GetComponent<Image>();
    bool shown = text != null || image != null && image.enabled;
    if (text != null) {
        Console.WriteLine(indent + go.name + " \"" + text.text + "\"");
    } else if (shown) {
        Console.WriteLine(indent + go.name + " [" + (image.sprite?.name ?? "no sprite") + "]"
            + (image.color != Color.white ? " #" + ColorUtility.ToHtmlStringRGB(image.color) : "")
            + (image.fillAmount < 1 ? " fill " + image.fillAmount : ""));
    }
    foreach (Transform child in go.transform.children) Print(child.gameObject, shown ? indent + "  " : indent);
}
