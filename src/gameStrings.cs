/// <summary>
/// Holds all on-screen text in both supported languages as one two-dimensional array: the first
/// index is the language and the second is the string id. It returns the entry for the current
/// language. staticInit must run before any getString call, because it sizes the table from
/// languages.size and stringNames.size and fills it through createStrings. getString reads the row
/// chosen by camMaster.language on every call, so switching language takes effect on the next
/// lookup without rebuilding the table. Two helpers turn a zero-based campaign level into a caption
/// or description id by offsetting from the first level's entry.
/// </summary>
public static class gameStrings {

    /// <summary>
    /// Row 0 holds English and row 1 Russian in every assignment below. A cell never assigned keeps
    /// the default null, and getString hands that null back.
    /// </summary>
    static string[,] s;

    /// <summary>
    /// Allocates a new table on each call and refills it, so calling it again resets everything.
    /// Because the second dimension is stringNames.size, any id written in createStrings at or
    /// beyond that size throws IndexOutOfRangeException.
    /// </summary>
    public static void staticInit () {
        s = new string[(int)languages.size,(int)stringNames.size];
        createStrings ();
    }

    /// <summary>
    /// Ids here are bare numbers, not stringNames members, so this numbering has to line up with
    /// the order of stringNames. Otherwise a lookup by name lands on the wrong text.
    /// </summary>
    static void createStrings () {

        // Ids 0 to 25 are the 26 weapon names, one per id in sequence. The Russian names are not
        // always word-for-word renderings, so both rows need editing when a weapon is renamed.
        s[0, 0] = "Artillery small";
        s[1, 0] = "Малая артиллерия";

        s[0, 1] = "Artillery Medium";
        s[1, 1] = "Средняя артиллерия";

        s[0, 2] = "Artillery Big";
        s[1, 2] = "Крупная артиллерия";

        s[0, 3] = "Minnigun";
        s[1, 3] = "Пулемёт";

        s[0, 4] = "Shotgun";
        s[1, 4] = "Дробовик";

        s[0, 5] = "Triple bomb";
        s[1, 5] = "Тройная бомба";

        s[0, 6] = "Apocalypse bomb";
        s[1, 6] = "Напалм";

        s[0, 7] = "Split bomb";
        s[1, 7] = "Разделяемая бомба";

        s[0, 8] = "Big split bomb";
        s[1, 8] = "Распятеряемая бомба";

        s[0, 9] = "Xray laser";
        s[1, 9] = "Рентген";

        s[0, 10] = "Plasma beam";
        s[1, 10] = "Плазменный луч";

        s[0, 11] = "Kinetic beam";
        s[1, 11] = "Кинетический луч";

        s[0, 12] = "Lava bomb";
        s[1, 12] = "Лавовая бомба";

        s[0, 13] = "Dig bomb";
        s[1, 13] = "Копательная бомба";

        s[0, 14] = "Fan bomb";
        s[1, 14] = "Веер молний";

        s[0, 15] = "Nuke";
        s[1, 15] = "Ядерная бомба";

        s[0, 16] = "Shake bomb";
        s[1, 16] = "Сотрясатель";

        s[0, 17] = "Flamethrower";
        s[1, 17] = "Огнемёт";

        s[0, 18] = "Fusion bomb";
        s[1, 18] = "Термоядерная бомба";

        s[0, 19] = "Impulse bomb";
        s[1, 19] = "Импульсная бомба";

        s[0, 20] = "Dig wave";
        s[1, 20] = "Копательный удар";

        s[0, 21] = "Undig Wave";
        s[1, 21] = "Выкапыватель";

        s[0, 22] = "Mountain destroyer";
        s[1, 22] = "Гороиздвигатель";

        s[0, 23] = "MOAB";
        s[1, 23] = "Кузькина мать";

        s[0, 24] = "Recursive bomb";
        s[1, 24] = "Рекурсивная бомба";

        s[0, 25] = "Abyss opener";
        s[1, 25] = "Пропастекоп";

        // Ids 26 to 30 are the main menu entries, from the campaign button down to quit.
        s[0, 26] = "Singleplayer";
        s[1, 26] = "Кампания";

        s[0, 27] = "Hot seat";
        s[1, 27] = "Бой с друзьями";

        s[0, 28] = "Options";
        s[1, 28] = "Настройки";

        s[0, 29] = "About the game";
        s[1, 29] = "Об игре";

        s[0, 30] = "Quit";
        s[1, 30] = "Распрощаться";


        // Id 31 introduces the GPU performance verdict, and ids 32 to 36 are the five verdict
        // words from weakest to strongest, forming one ordered scale.
        s[0, 31] = "You videocard performance is:";
        s[1, 31] = "Производительность вашей видеокарты:";

        s[0, 32] = "weaker than optimal";
        s[1, 32] = "слабее оптимального";

        s[0, 33] = "good enough";
        s[1, 33] = "сносная";

        s[0, 34] = "good";
        s[1, 34] = "хорошая";

        s[0, 35] = "perfect";
        s[1, 35] = "бесподобная";

        s[0, 36] = "supercomputer";
        s[1, 36] = "сверхкомпьютер";

        // Ids 37 and 38 are the status text shown while the GPU test runs and the label of the
        // button that starts it.
        s[0, 37] = "Determining GPU performance";
        s[1, 37] = "Выясняется мощь видеокарты";

        s[0, 38] = "Click to test gpu";
        s[1, 38] = "Узнать мощь видеокарты";


        // Ids 39 to 43 are navigation captions: new game, back to menu, load level, start and
        // back.
        s[0, 39] = "New game";
        s[1, 39] = "Начать сызнова";

        s[0, 40] = "Back to menu";
        s[1, 40] = "Воротиться в меню";

        s[0, 41] = "Load level";
        s[1, 41] = "Ринуться в сражение";

        s[0, 42] = "Start!";
        s[1, 42] = "Поехали!";

        s[0, 43] = "Back";
        s[1, 43] = "Воротиться";


        // Ids 44 to 64 are the 21 level captions in campaign order. getLevelCaptionIndex reaches
        // them by adding the level number to singleBeforeLevelLevel1Caption, so they must stay
        // contiguous and ordered; inserting a caption in the middle would shift every later
        // level's title by one.
        s[0, 44] = "Level 1: Burning snows";
        s[1, 44] = "Уровень 1: Пламенеющие сугробы";

        s[0, 45] = "Level 2: Getting to the bunker";
        s[1, 45] = "Уровень 2: Достичь бункера!";

        s[0, 46] = "Level 3: Snow bombardment";
        s[1, 46] = "Уровень 3: Бомбардировка средь снегов";

        s[0, 47] = "Level 4: The ice trap";
        s[1, 47] = "Уровень 4: Ледяная ловушка";

        s[0, 48] = "Level 5: Concrete geometry";
        s[1, 48] = "Уровень 5: Бетонная геометрия";

        s[0, 49] = "Level 6: Stunts";
        s[1, 49] = "Уровень 6: Трюкачество";

        s[0, 50] = "Level 7: Escape from the ice crack";
        s[1, 50] = "Уровень 7: Побег из ледяной трещины";

        s[0, 51] = "Level 8: Desert mission";
        s[1, 51] = "Уровень 8: Миссия в пустыне";

        s[0, 52] = "Level 9: In the circle";
        s[1, 52] = "Уровень 9: Хомячок стайл";

        s[0, 53] = "Level 10: Rocky traps";
        s[1, 53] = "Уровень 10: Пещера с ловушками";

        s[0, 54] = "Level 11: Skyscrapper siege";
        s[1, 54] = "Уровень 11: Осада небоскрёба";

        s[0, 55] = "Level 12: The ice castle";
        s[1, 55] = "Уровень 12: Ледяной замок";

        s[0, 56] = "Level 13: Deadly trap";
        s[1, 56] = "Уровень 13: Коварная ловушка";

        s[0, 57] = "Level 14: Leverage of skewing";
        s[1, 57] = "Уровень 14: Рычаг сплющивания";

        s[0, 58] = "Level 15: Brige of cuning";
        s[1, 58] = "Уровень 15: Мост коварства";

        s[0, 59] = "Level 16: Bridge of destruction";
        s[1, 59] = "Уровень 16: Мост уничтожения";

        s[0, 60] = "Level 17: Escape from the catacombs";
        s[1, 60] = "Уровень 17: Побег из катакомб";

        s[0, 61] = "Level 18: Air attack";
        s[1, 61] = "Уровень 18: Налёт";

        s[0, 62] = "Level 19: Tank base";
        s[1, 62] = "Уровень 19: Танковая база";

        s[0, 63] = "Level 20: Swinging over abyss";
        s[1, 63] = "Уровень 20: На волоске";

        s[0, 64] = "Level 21: The face";
        s[1, 64] = "Уровень 21: Лицо";

        // Ids 65 to 85 are the 21 matching level descriptions, reached the same way through
        // getLevelDescriptionIndex. The n-th description pairs with the n-th caption only while
        // both runs keep the same length and order.
        s[0, 65] = "Spread minnigun bullets amongst the snow until the path is clear to regain the stolen crystal of destruction.";
        s[1, 65] = "Среди снега и бурь, силою неистощимого пулемётного огня, вырвите из лап коварного ворога кристалл раздробления.";

        s[0, 66] = "By any cost reach the bunker where the enemy keeps the stolen crystal of destruction. Be generous in bullet spreading, the flying enemies are not ones to joke around.";
        s[1, 66] = "Любой ценой доберитесь до бункера, в котором враг спрятал кристалл раздробления. Щедро рассылайте снаряды, летающие корабли врага не простят промедления.";

        s[0, 67] = "The flying army outside the bunker has been reinforced. Luckily youe found great ammunition. Clean the air with the flame. Remember to regain the stolen crystal of destruction.";
        s[1, 67] = "Воздушная армия снаружи бункера получила подкрепление. Здорово, что в бункере нашлось отличное оружие. Умойте небо огнём. И не забудьте подобрать кристалл раздробления.";

        s[0, 68] = "Your granny alwyas been saying: always keep enough of flamethrower ammo with you. She was so right! The enemy has teleported you inside the iceberg they are pulling to their base. Get away and steal the crystal of destruction.";
        s[1, 68] = "Бабушка всегда говорила: не выходи из дома без хорошего запаса огнемётного пламени в кармане. Вы только теперь поняли, как она была права: коварный враг телепортировал вас в айсберг. Выбирайтесь, И прихватите с собой кристалл раздробления.";

        s[0, 69] = "Go through the old ruins of a bombarded away base to retrieve the crystal of destruction.";
        s[1, 69] = "Среди руин разбомбленной с стародавние времена базы сохранился кристалл раздробления. Добудьте его!";

        s[0, 70] = "The shortest way to the next mission lays through the training post of the stunts drivers. Show them that a tank is an elegant and maneuverable vehicle.";
        s[1, 70] = "Кратчайший путь к следующей миссии проходит через заброшенную базу для тренировки гонщиков-трюкаей. Покажите безмолынм теням, что танк - изящная и манёвренная машина.";

        s[0, 71] = "The crystal of destruction from the last mission was fake and a trap. It has teleported you in the ice crack. Get away and keep going!";
        s[1, 71] = "Кристалл раздробления из предыдущей миссии оказался ловушкой-телепортатором, отправившим вас на дно ледяной трещины. Выбирайтесь, но будьте аккуратны, может завалить.";

        s[0, 72] = "Allied civilization of sentient desert foxes called for assistance. Help the, to wipe away the tank army from their territory.";
        s[1, 72] = "Дружественная цивилизация разумных пустынных лисичек запросила содействия. Помогите им избавиться от танковой армии, окопавшейся в милых им руинах.";

        s[0, 73] = "Allied civilization of sentient hamsters provided a piece of their latest technology. Use it to safely get to the armory.";
        s[1, 73] = "Дружественная цивилизация разумных хомячков поделилась с нами плодами своей военно-инженерной мысли. Используйте их изобретение, чтобы добраться до оружейного склада.";

        s[0, 74] = "This cave is dangerous, but you are experienced enough to get the crystal of destruction";
        s[1, 74] = "Пещера опасна, но и вы хорошо себя зарекомендовали, так что просто добудьте кристалл раздробления.";

        s[0, 75] = "We have finally located the scyscrapper used as a command center. Storm it and retrive the crystal of destruction!";
        s[1, 75] = "Наши разведчики наконец обнаружили небоскрёб, в котором враг устроил штаб. Прорвитесь внутрь и найдите кристалл раздробления!";

        s[0, 76] = "We figured out, why the enemy needed so much ice. They have bases in the ice castles. Storm this one and get the crystal of destruction (we need more crystals of destruction).";
        s[1, 76] = "Мы выяснили, зачем враг транспортирует столько айсбергов. Из них строятся ледяные замки. В одном из них вам предстоит найти что? Правильно, кристалл раздробления.";

        s[0, 77] = "The enemy figured we are after the crystals. Their intelligence agency has planted a trap to lure our forces into the inevitable destruction. So, prepare to die, because we need that crystal!";
        s[1, 77] = "Враг догадался, что мы охотимся за кристаллами. Их разведывательное управление состряпало коварный план. И вам придётся найти способ не угодить в ловушку и добыть кристалл. Нам нужен весь сыр, даже из мышеловки.";

        s[0, 78] = "We sincerely don't know if this is another trap or a part of some mysterious machinery. But we need the crystal";
        s[1, 78] = "Мы не можем понять, то ли это ещё одна ловушка, то ли часть непонятного механизма. Так или иначе, мы знаем, что там есть кристалл, и вы отправляетесь его добыть.";

        s[0, 79] = "The bridge has to be passed over. There are some traps probably, but who cares, you got all the experience to get the crystal no matter what";
        s[1, 79] = "Вы должны пересечь мост. Там, конечно, есть какие-то тонкости, но у вас должно быть достаточно опыта в преодолении всяеских закавык";

        s[0, 80] = "The bridge you just passed is destroyed, so you have to find another way to escape from the island. We know there's another bridge, but something strange is going on there";
        s[1, 80] = "Мост разрушен, так что найдите другой способ выбраться с острова. Мы узнали, что есть второй мост, но там происходит что-то странное.";

        s[0, 81] = "Since you got captured, you have to escape the guarded catacombs you've been held. Our agent secretely transported some ammunition, use it wisely, we need you get away";
        s[1, 81] = "Вас сцапали, но не унывайте. Наш агент передаст вам немного аммуниции, воспользуйтесь её для бегства из охраняемых катакомб, в которых вас держат";

        s[0, 82] = "You see, you're important! AFter your escape a whole fleet has been sent to destroy you. Don't let them interfere with your plans too much";
        s[1, 82] = "Я вам давно говорю, что вы ценный сотрудник. После вашего бегства целый флот был отправлен, чтобы с вами расправиться. Не позволяйте им помешать вашим планам";

        s[0, 83] = "There's a massive exibition of new tank models on enemie's tank base. You will be transported to the ground level of the factory. Find a way to destroy the whole set of new tanks, also steal the crystal";
        s[1, 83] = "Враг хвастливо расставил новые модели танков на выставке. Необходимо испортить впечатление от экспозиции. У нас есть секретный подкоп в подвал фабрики. Вас доставят по нему. Необходимо найти возможность уничтожить красиво расставленные танки и украсть кристалл";

        s[0, 84] = "That was a nice explosion, but now you have to escape. But be care, possible escape path goes thrue the land mine field";
        s[1, 84] = "А вы знаете толк в хороших взрывах. Надеемся, Вам удастся сбежать с территории фабрики. Будьте внимательны, пути отхода заминированы";

        s[0, 85] = "Don't be afraid of the huge face, look at us, we are not afraid, so you shouldn't be either";
        s[1, 85] = "Не бойтесь гигантского лица. Мы же не боимся, и вы не бойтесь";

        // Id 86 is the label for a campaign level the player has not reached yet.
        s[0, 86] = "Not yet reached";
        s[1, 86] = "Покуда не достигнут";

        // Ids 87 to 90 are the four paragraphs of the about screen, and id 91 is the button label
        // shown with them.
        s[0, 87] = "This game is an experiment. I wanted to see if it is possible to create a physically realistic game, to make every piece of the game world follow the laws of physics instead of a scripted behavior.";
        s[1, 87] = "Эта игра - эксперимент. Я хотел создать игру с реалистичным миром, в котором всё подчиняется законам физики, а не заскриптовано.";

        s[0, 88] = "So, I based it on a physics simulation. Everything in the game is made of physically interacting particles. Game world, player characters, enemies, projectiles - all is the same simulated matter. So, everything is destructible and acts predictably.";
        s[1, 88] = "Поэтому вся игра - это физическая симуляция. Всё сделано из взаимодействующих друг с другом частиц: игровой мир, персонажи игроков, враги и патроны - всё одна материя. Поэтому всё разрушаемо и движется предсказуемо.";

        s[0, 89] = "Simulation of so many particles is a performance-demanding process, but I wanted it to work fast in realtime. So I had to run all computations on GPU. This game uses the whole power of your videocard to calculate physics.";
        s[1, 89] = "Такая симуляция требует большой вычислительной мощности, а я хотел сделать игру быстрой. Пришлось всё вычислять на графическом процессоре. Игра использует всё могущество видеокарты для нужд физики.";

        s[0, 90] = "This approach may lead to previously unexisting gameplay mechanics. They just need to be discovered and implemented. So, I hope players will share their thoughts and ideas. Together we can create a better game than I could alone.";
        s[1, 90] = "В таком подходе может таиться разнообразие прежде невиданных игровых механик. Надо только понять, чем именно игрокам было бы интересно заняться в этом физическом мире. Так что я рассчитываю, что сами игроки поделятся своими идеями и домыслами. Вместе мы можем сделать эту игру более интересной, чем я один.";


        s[0, 91] = "Cool story bro";
        s[1, 91] = "Красава!";

        // Ids 92 to 95 are options screen labels: sound, music, the done button and the language
        // choice.
        s[0, 92] = "Sound";
        s[1, 92] = "Звук";

        s[0, 93] = "Music";
        s[1, 93] = "Музыка";

        s[0, 94] = "Done";
        s[1, 94] = "Готово";


        s[0, 95] = "Language";
        s[1, 95] = "Язык";

        // Ids 96 to 104 label the nine keyboard actions in the same order as controlsData slots 0
        // to 8: move left and right, gun tilt left and right, shoot, gun power up and down, next
        // and previous weapon.
        s[0, 96] = "Move left";
        s[1, 96] = "Ехать влево";

        s[0, 97] = "Move right";
        s[1, 97] = "Ехать вправо";

        s[0, 98] = "Gun tilt left";
        s[1, 98] = "Наклон пушки влево";

        s[0, 99] = "Gun tilt right";
        s[1, 99] = "Наклон пушки вправо";

        s[0, 100] = "Shoot";
        s[1, 100] = "Стрельба";

        s[0, 101] = "Gun power up";
        s[1, 101] = "Усиление выстрела";

        s[0, 102] = "Gun power down";
        s[1, 102] = "Ослабление выстрела";

        s[0, 103] = "Next weapon";
        s[1, 103] = "Следующее оружие";

        s[0, 104] = "Previous weapon";
        s[1, 104] = "Предыдущее оружие";

        // Id 105 is the prompt for the moment when controlsData waits for a new key after
        // changeKeyRequested.
        s[0, 105] = "Press new key";
        s[1, 105] = "Жми новую!";

        s[0, 100] = "Shoot";
        s[1, 100] = "Стрельба";

        s[0, 100] = "Shoot";
        s[1, 100] = "Стрельба";

        // Ids 106 to 116 belong to the hot-seat setup screen. They cover the back and start
        // buttons; the match settings for player count, battle count and coin amounts; and the
        // per-player columns for name, color, and AI versus human control.
        s[0, 106] = "Back";
        s[1, 106] = "Назад";
        s[0, 107] = "Start";
        s[1, 107] = "В бой";
        s[0, 108] = "Number of players";
        s[1, 108] = "Количество игроков";
        s[0, 109] = "Number of battles";
        s[1, 109] = "Количество битв";
        s[0, 110] = "Coins at start";
        s[1, 110] = "Денег вначале";
        s[0, 111] = "Coins for win";
        s[1, 111] = "Денег за победу";
        s[0, 112] = "Coins for lose";
        s[1, 112] = "Денег за проигрыш";
        s[0, 113] = "Name";
        s[1, 113] = "Имя";
        s[0, 114] = "Color";
        s[1, 114] = "Цвет";
        s[0, 115] = "AI";
        s[1, 115] = "ИИ";
        s[0, 116] = "Player";
        s[1, 116] = "Игрок";

        // Ids 117 to 125 cover the between-battle shop: the section headers, the four upgrade
        // names, the "is shopping" status text and the done button.
        s[0, 117] = "Tank upgrades";
        s[1, 117] = "Улучшения танка";
        s[0, 118] = "Weapons";
        s[1, 118] = "Оружие";
        s[0, 119] = "Launch force";
        s[1, 119] = "Сила выстрела";
        s[0, 120] = "Aiming precision";
        s[1, 120] = "Прицел";
        s[0, 121] = "Engine";
        s[1, 121] = "Двигатель";
        s[0, 122] = "Action points";
        s[1, 122] = "Очки действия";
        s[0, 123] = "Shield";
        s[1, 123] = "Щит";
        s[0, 124] = "is shopping";
        s[1, 124] = "в магазине";
        s[0, 125] = "Done";
        s[1, 125] = "Готово";

        // Ids 126 to 134 make up the standings table: its title, the separate words of the
        // battles-played phrase, the column headers and the next-battle button.
        s[0, 126] = "Overall standings";
        s[1, 126] = "Общий зачёт";
        s[0, 127] = "after";
        s[1, 127] = "после";
        s[0, 128] = "of";
        s[1, 128] = "из";
        s[0, 129] = "battles";
        s[1, 129] = "боёв";
        s[0, 130] = "Name";
        s[1, 130] = "Имя";
        s[0, 131] = "Score";
        s[1, 131] = "Счёт";
        s[0, 132] = "Gained";
        s[1, 132] = "Заработал";
        s[0, 133] = "Just won";
        s[1, 133] = "Выиграл бой";
        s[0, 134] = "Next battle";
        s[1, 134] = "Следующий бой";


        // Ids 135 to 146 are the end-of-game texts in three sets of four, one each for a campaign
        // win, a campaign loss and a hot-seat winner, in that order. Within each set the entries
        // run caption, description, back-to-menu label and continue label.
        s[0, 135] = "You won! Congratulations!";
        s[1, 135] = "Великолепно! Вы победили!";
        s[0, 136] = "No, seriously, how do you do that? Really impressive!";
        s[1, 136] = "Вы стойко снесли и убедительно преодолели опасности и лишения!";
        s[0, 137] = "Back to main menu";
        s[1, 137] = "В главное меню";
        s[0, 138] = "Next challenge";
        s[1, 138] = "Следующая битва";
        s[0, 139] = "You got crashed";
        s[1, 139] = "Вас раздробили!";
        s[0, 140] = "But don worry, you still can make it";
        s[1, 140] = "Но не отчаивайтесь, все трудности преодолимы!";
        s[0, 141] = "Back to main menu";
        s[1, 141] = "В главное меню";
        s[0, 142] = "Try again";
        s[1, 142] = "Попробовать снова";
        // showHotSeatWinner swaps the text formed by the hotSeatName string plus the digit 1 for
        // the winner's name. For the swap to happen, the "Player1" and "Игрок1" tokens in this
        // caption must match that text in each language.
        s[0, 143] = "Player1 is the winner";
        s[1, 143] = "Игрок1 - победитель!";
        s[0, 144] = "His bravery and courage, precision and agility left no chance to his opponents";
        s[1, 144] = "Его решительность и точность действий не оставили оппонентам шанса";
        s[0, 145] = "Back to main menu";
        s[1, 145] = "В главное меню";
        s[0, 146] = "Try to beat him";
        s[1, 146] = "Бросить новый вызов";

        // The English entry begins with an apostrophe and the Russian one ends with a space. Any
        // code that joins this text with a name must therefore put the name after it in English
        // and before it in Russian.
        s[0, 147] = "'s turn";
        s[1, 147] = "Ходит ";

        // Lists the default keyboard bindings from controlsData.loadKeys as fixed text, with \n
        // separating lines, so changing those defaults means editing both rows here by hand.
        s[0, 148] = "Arrows - move\nWASD - control gun\nNumpad +/- - change current weapon\nSpace - shoot\nMouse wheel - zoom camera";
        s[1, 148] = "Стрелки - ехать\nWASD - наклон пушки и сила выстрела\nNumpad +/- - поменять оружие\nПробел - выстрел\nКолесо мыши - приближение камерой";
        // Ids 149 and 150 are the two states of the F1 hint: one for when the help is hidden and
        // one for when it is shown.
        s[0, 149] = "F1 to show controls";
        s[1, 149] = "F1 - показать кнопки управления";
        s[0, 150] = "F1 to hide tontrols";
        s[1, 150] = "F1 - скрыть кнопки управления";
        // Ids 151 to 155 are the pause menu entries.
        s[0, 151] = "Resume game";
        s[1, 151] = "Вернуться к игре";
        s[0, 152] = "Options";
        s[1, 152] = "Настройки";
        // Cells are addressed by id rather than by their position in this method, so writing 154
        // before 153 still leaves each cell with its own text.
        s[0, 154] = "Restart level";
        s[1, 154] = "Переиграть уровень";
        s[0, 153] = "Return to main menu";
        s[1, 153] = "Выйти главное меню";
        s[0, 155] = "Quit game";
        s[1, 155] = "Закрыть игру";
    }


    /// <summary>
    /// Reads the cell for the current camMaster.language and the given id. An id or language value
    /// outside the table throws IndexOutOfRangeException instead of falling back to another
    /// language.
    /// </summary>
    public static string getString (int stringIndex) {
        return s[camMaster.language, stringIndex];
    }
    /// <summary>
    /// Maps a zero-based campaign level to a caption id with no bounds check. For level index 3 it
    /// returns singleBeforeLevelLevel1Caption + 3, the fourth caption.
    /// </summary>
    public static int getLevelCaptionIndex (int campaignLevelIndex) {
        return (int)stringNames.singleBeforeLevelLevel1Caption + campaignLevelIndex;
    }
    /// <summary>
    /// Works like getLevelCaptionIndex but offsets from the first level's description. For example,
    /// level index 0 returns singleBeforeLevelLevel1Description itself.
    /// </summary>
    public static int getLevelDescriptionIndex (int campaignLevelIndex) {
        return (int)stringNames.singleBeforeLevelLevel1Description + campaignLevelIndex;
    }
}
