/*
 * Tests the Pokedex console program entirely through reflection. They load the "Pokedex" assembly,
 * find its `Program` class and the non-public nested `Pokemon` type, and drive constructors,
 * properties and methods through small helpers. `Capture` swaps `Console.Out` for a `StringWriter`
 * around an action so that printed text can be asserted.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

// One class, so that xunit runs these in sequence: Count is static and Console is shared.
public class ProgramTests
{
    /// <summary>
    /// Passing true makes a missing `Program` type throw at load instead of yielding null.
    /// </summary>
    static readonly Type ProgramType = Assembly.Load("Pokedex").GetType("Program", true)!;
    /// <summary>
    /// `Pokemon` is found only with `NonPublic`, since the nested type is not public.
    /// </summary>
    static readonly Type PokemonType = ProgramType.GetNestedType("Pokemon", BindingFlags.NonPublic)!;

    static object Make(string? name, int level, int hp) => Activator.CreateInstance(PokemonType, name, level, hp)!;
    static object? Get(object pokemon, string property) => PokemonType.GetProperty(property)!.GetValue(pokemon);
    static void Set(object pokemon, string property, int value) => PokemonType.GetProperty(property)!.SetValue(pokemon, value);
    static object? Call(object pokemon, string method, object argument) => PokemonType.GetMethod(method)!.Invoke(pokemon, new[] { argument });
    /// <summary>
    /// `Count` is a static property, so it is read with a null target.
    /// </summary>
    static int Count => (int)PokemonType.GetProperty("Count")!.GetValue(null)!;

    static string Capture(Action action)
    {
        // The original writer is restored in `finally`, so a throwing action cannot leave later
        // tests writing into this `StringWriter`.
        var saved = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try { action(); }
        finally { Console.SetOut(saved); }
        return writer.ToString();
    }

    [Fact]
    public void MainRunsPokedexEncapsulationStatisticsAndBattle()
    {
        int before = Count;
        string output = Capture(() => ProgramType.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, null));
        // Output ending with a newline splits into a trailing empty string, which is why the
        // expected array ends with "".
        string[] lines = output.Split(Environment.NewLine);

        // The created count is checked as `before + 3` because other tests also raise the static
        // `Count`, so `Main` must add exactly three.
        Assert.Equal(new[]
        {
            "=== ЗАДАНИЕ 1 ===",
            "=== ПОКЕДЕКС ===",
            "",
            "Name: Пикачу, Уровень: 5, HP: 100",
            "Name: Сквиртл, Уровень: 5, HP: 90",
            "",
            "=== ЗАДАНИЕ 2 ===",
            "=== ПРОВЕРКА ИНКАПСУЛЯЦИИ ===",
            "Попытка установить HP = -50...",
            "Текущее HP: 0 (защита сработала)",
            "Покемон получил 30 урона. HP: 70",
            "Покемон вылечился. HP: 100",
            "",
            "=== ЗАДАНИЕ 3 ===",
            "=== ПОКЕДЕКС: СТАТИСТИКА ===",
            $"Создано покемонов: {before + 3}",
            "",
            "=== БИТВА ===",
            "Пикачу (Ур. 5), HP 100 против Сквиртл (Ур. 5), HP 90",
            "Силы равны! Победила дружба",
            "",
        }, lines);
    }

    [Fact]
    public void HpAndLevelAreClampedAtBothEndsAlsoThroughTheConstructor()
    {
        // The expected range is Level 1..100 and HP 0..100. Level 0 should become 1 and HP -5
        // should become 0.
        var low = Make("Low", 0, -5);
        Assert.Equal(1, Get(low, "Level"));
        Assert.Equal(0, Get(low, "HP"));

        var high = Make("High", 150, 130);
        Assert.Equal(100, Get(high, "Level"));
        Assert.Equal(100, Get(high, "HP"));

        Set(high, "HP", -1);
        Set(high, "Level", -1);
        Assert.Equal(0, Get(high, "HP"));
        Assert.Equal(1, Get(high, "Level"));

        Set(low, "HP", 101);
        Set(low, "Level", 101);
        Assert.Equal(100, Get(low, "HP"));
        Assert.Equal(100, Get(low, "Level"));
    }

    [Fact]
    public void OnlyAnEmptyNameGetsTheDefault()
    {
        var name = PokemonType.GetField("Name")!;
        Assert.Equal("Безымянный", name.GetValue(Make("", 5, 50)));
        // Only "" gets the default name; null stays null.
        Assert.Null(name.GetValue(Make(null, 5, 50)));
    }

    [Fact]
    public void TakeDamageDoesNothingAtZeroHpAndStopsAtZero()
    {
        var fainted = Make("Fainted", 5, 0);
        // Negative damage on a 0 HP Pokémon must not heal it.
        Call(fainted, "TakeDamage", -20);
        Assert.Equal(0, Get(fainted, "HP"));

        var weak = Make("Weak", 5, 10);
        // 10 HP taking 25 damage should stop at 0, not -15.
        Call(weak, "TakeDamage", 25);
        Assert.Equal(0, Get(weak, "HP"));
    }

    [Fact]
    public void HigherLevelWinsAndTheLoserLosesTheWinnersLevelInHp()
    {
        var strong = Make("Strong", 9, 80);
        var weak = Make("Weak", 5, 90);
        // Level 9 beats level 5, so Weak goes from 90 to 81 and Strong keeps 80.
        string output = Capture(() => Call(strong, "Battle", weak));
        Assert.Contains("Strong побеждает! Weak теряет 9 HP.", output);
        Assert.Equal(81, Get(weak, "HP"));
        Assert.Equal(80, Get(strong, "HP"));

        // With the call reversed, the higher level still wins, and Weak drops again from 81 to 72.
        Capture(() => Call(weak, "Battle", strong));
        Assert.Equal(72, Get(weak, "HP"));
        Assert.Equal(80, Get(strong, "HP"));
    }
}
