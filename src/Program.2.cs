/*
 * Builds three Pokemon, prints two of them, exercises the clamping HP setter, healing and damage
 * on the first, reports how many were constructed, then runs a level-based battle between the
 * first two. Pokemon keeps name, level and HP in private fields behind properties that clamp or
 * replace bad values, while a static counter tracks constructions. Battle compares levels, picks
 * winner and loser, and deals damage equal to the winner's level through TakeDamage, which writes
 * through the HP setter.
 */
using System;

class Program
{
    static void Main()
    {
        // Создаём покемонов
        var pokemon1 = new Pokemon("Пикачу", 5, 100);
        var pokemon2 = new Pokemon("Сквиртл", 5, 90);
        // The third Pokemon is never shown or battled; it only raises Pokemon.Count, so the
        // statistics line prints 3.
        var pokemon3 = new Pokemon("Бульбазавр", 9, 80);

        // Выводим информацию о покемонах
        Console.WriteLine("=== ПОКЕДЕКС ===");
        pokemon1.ShowInfo();
        pokemon2.ShowInfo();

        // Проверка инкапсуляции
        Console.WriteLine("=== ПРОВЕРКА ИНКАПСУЛЯЦИИ ===");
        // An assignment expression yields the assigned value, so the message shows -50 while the
        // setter stores 0.
        Console.WriteLine($"Попытка установить HP = {pokemon1.HP = -50}...");
        Console.WriteLine($"Текущее HP: {pokemon1.HP} (защита сработала)");

        // HP goes from 0 to 100 here, so the 30 damage below leaves 70, and the next Heal restores
        // 100.
        pokemon1.Heal();

        // Покемон принимает урон
        pokemon1.TakeDamage(30);
        Console.WriteLine($"Покемон получил {30} урона. HP: {pokemon1.HP}");

        pokemon1.Heal();
        Console.WriteLine($"Покемон вылечился. HP: {pokemon1.HP}");

        // Покедекс на основе статистики
        Console.WriteLine("=== ПОКЕДЕКС: СТАТИСТИКА ===");
        Console.WriteLine($"Создано покемонов: {Pokemon.Count}");

        // Проверка битвы
        Console.WriteLine("=== БИТВА ===");
        // Both have level 5, so Battle takes the draw branch and deals no damage.
        pokemon1.Battle(pokemon2);
    }

    class Pokemon
    {
        // Поля
        private string name;
        private int level;
        private int hp;
        /// <summary>
        /// Set by Battle on the calling instance and kept after it returns; a draw leaves them
        /// unchanged.
        /// </summary>
        private Pokemon winner, loser;

        // Свойства с защитой
        public string Name
        {
            get { return name; }
            set
            {
                // Если НЕВЕРНО - "Безымянный", если ВЕРНО - value
                if (string.IsNullOrWhiteSpace(value))
                {
                    name = "Безымянный";
                }
                else
                {
                    name = value;
                }
            }
        }

        public int Level
        {
            get { return level; }
            set
            {
                // Clamps to the range 1..100, e.g. 150 becomes 100 and 0 becomes 1.
                if (value < 1) level = 1;
                else if (value > 100) level = 100;
                else level = value;
            }
        }

        public int HP
        {
            get { return hp; }
            set
            {
                // Keeps HP in 0..100; TakeDamage and Heal write through here, so 70 - 90 stores 0.
                if (value < 0) hp = 0;
                else if (value > 100) hp = 100;
                else hp = value;
            }
        }

        // Конструктор
        public Pokemon(string name, int level, int hp)
        {
            // Fields are written directly, so the setters' clamping and name replacement do not
            // apply to constructor arguments.
            this.name = name;
            this.level = level;
            this.hp = hp;
            // Each construction adds one to the counter shared by all instances.
            Count++;
        }

        // Методы
        public void ShowInfo()
        {
            Console.WriteLine($"Имя: {name}, Уровень: {level}, HP: {hp}");
        }

        public void TakeDamage(int damage)
        {
            // Damage lands only on a Pokemon with HP above zero; the HP setter floors the result
            // at 0.
            if (HP > 0)
            {
                HP = HP - damage;
            }
        }

        public void Heal()
        {
            HP = 100;
        }

        public static int Count { get; private set; }

        public void Battle(Pokemon enemy)
        {
            //предварительное сообщение
            Console.WriteLine($"{Name} (Ур. {Level}), HP {HP} против {enemy.Name} (Ур. {enemy.Level}), HP {enemy.HP}");

            if (Level > enemy.Level)
            {
                winner = this;
                loser = enemy;

                Console.WriteLine($"{winner.Name} побеждает! {loser.Name} теряет {winner.Level} HP.");
            }
            else if (Level < enemy.Level)
            {
                winner = enemy;
                loser = this;

                Console.WriteLine($"{winner.Name} побеждает! {loser.Name} теряет {winner.Level} HP.");
            }
            else
            {
                Console.WriteLine($"Силы равны! Ничья.");
                return;
            }

            // Damage equals the winner's level, e.g. a level 9 winner takes 9 HP from the loser.
            int damage = winner.Level;

            loser.TakeDamage(damage);

            // Промежуточные итоги
            Console.WriteLine($"Победитель: {winner.Name}, Осталось HP: {winner.HP}");
            Console.WriteLine($"Проигравший ({loser.Name}) Осталось HP: {loser.HP}");
        }
    }
}
