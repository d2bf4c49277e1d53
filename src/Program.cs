/*
 * Creates three creatures, prints two of them in colour, then runs the first through a clamped HP
 * assignment, healing and damage, reports the shared count and stages one battle. Each Pokemon
 * keeps HP within 0–100 and level within 1–100 through property setters, which the constructor
 * also uses. A static counter shared by all instances goes up only in the constructor. Battle
 * compares levels, and the loser takes damage equal to the winner's level.
 */
using System;

class Program
{
    static void Main()
    {
        Pokemon pokemon1 = new Pokemon("Пикачу", 5, 100);
        Pokemon pokemon2 = new Pokemon("Сквиртл", 5, 90);
        Pokemon pokemon3 = new Pokemon("Бульбазавр", 9, 80);

        // Вывод данных покемонов
        Console.ForegroundColor = ConsoleColor.Green;
        Console.WriteLine("=== ЗАДАНИЕ 1 ===");
        Console.WriteLine("=== ПОКЕДЕКС ===\n");
        Console.ForegroundColor = ConsoleColor.Red;
        pokemon1.ShowInfo();
        Console.ForegroundColor = ConsoleColor.Blue;
        pokemon2.ShowInfo();

        // Демонстрация защиты свойств
        Console.WriteLine("\n=== ЗАДАНИЕ 2 ===");
        Console.WriteLine("=== ПРОВЕРКА ИНКАПСУЛЯЦИИ ===");
        // An assignment expression yields the assigned value, so this prints -50 while the setter
        // stores 0, which the next line reads back.
        Console.WriteLine($"Попытка установить HP = {pokemon1.HP = -50}...");
        Console.WriteLine($"Текущее HP: {pokemon1.HP} (защита сработала)");
        // Heal sets HP to 100, 30 damage leaves 70, and the second Heal returns it to 100.
        pokemon1.Heal();
        pokemon1.TakeDamage(30);
        Console.WriteLine($"Покемон получил {30} урона. HP: {pokemon1.HP}");
        pokemon1.Heal();
        Console.WriteLine($"Покемон вылечился. HP: {pokemon1.HP}");

        Console.WriteLine("\n=== ЗАДАНИЕ 3 ===");
        Console.WriteLine("=== ПОКЕДЕКС: СТАТИСТИКА ===");
        Console.WriteLine($"Создано покемонов: {Pokemon.Count}\n");

        // Битва
        Console.WriteLine("=== БИТВА ===");
        // Both creatures are level 5, so Battle takes the equal branch, prints the tie message and
        // deals no damage.
        pokemon1.Battle(pokemon2);
    }


    class Pokemon
    {
        private string name; // поле для хранения имени
        private int hp, level; // поля для хранения HP/Уровня
        public string Name; // Имя покемона
        private Pokemon winner, loser; // Поля для хранения победителя/побеждённого
        /// <summary>
        /// For example, -50 is stored as 0 and 130 as 100.
        /// </summary>
        public int HP
        {
            get { return hp; }
            set
            {
                if (value < 0) hp = 0;
                else if (value > 100) hp = 100;
                else hp = value;
            }
        }
        public int Level
        {
            get { return level; }
            set
            {
                if (value < 1) level = 1;
                else if (value > 100) level = 100;
                else level = value;
            }
        }

        /// <summary>
        /// Only an empty name gets the default, and a null name is kept. Assigning through Level
        /// and HP clamps the arguments, and each construction adds one to Count, which gives 3
        /// here.
        /// </summary>
        public Pokemon(string name, int level, int hp)
        {
            Name = (name == "") ? "Безымянный" : name;
            Level = level;
            HP = hp;
            Count++;
        }
        public void ShowInfo()
        {
            Console.WriteLine($"Name: {Name}, Уровень: {Level}, HP: {HP}");
        }
        public void TakeDamage(int damage)
        {
            // Damage applies only while HP is above zero. A negative amount raises HP, still
            // capped at 100.
            if (HP > 0)
            {
                HP -= damage;
                if (HP < 0) HP = 0;
            }
        }
        public void Heal()
        {
            HP = 100;
        }
        public static int Count { get; private set; }
        public void Battle(Pokemon enemy)
        {
            Console.WriteLine($"{Name} (Ур. {Level}), HP {HP} против {enemy.Name} (Ур. {enemy.Level}), HP {enemy.HP}");

            // Winner and loser are fields of this instance and keep their values after the call.
            // On equal levels they are left unchanged.
            if (Level > enemy.Level)
            {
                winner = this;
                loser = enemy;
            }
            else if (Level < enemy.Level)
            {
                winner = enemy;
                loser = this;
            }
            else
            {
                Console.WriteLine("Силы равны! Победила дружба");
                return;
            }
            Console.WriteLine($"{winner.Name} побеждает! {loser.Name} теряет {winner.Level} HP.");
            // For example, level 9 against level 5 costs the loser 9 HP.
            loser.TakeDamage(winner.Level);

            Console.WriteLine($"Победитель: {winner.Name}, Осталось HP: {winner.HP}");
            Console.WriteLine($"Проигравший ({loser.Name}) Осталось HP: {loser.HP}");
        }
    }
}
