-- The game's database as an SQL script: the player's row per level, items, weapons and creeps.
-- The SimpleSQL stand-in runs it once to make its working copy (SimpleSQLManager.DatabasePath).

CREATE TABLE main_character (hp INTEGER, kickjump INTEGER, kickroll INTEGER, thump INTEGER, score INTEGER, Lives INTEGER, maxLive INTEGER, Level INTEGER PRIMARY KEY);
INSERT INTO main_character VALUES (300, 60, 60, 30, 0, 3, 3, 1);
INSERT INTO main_character VALUES (300, 60, 60, 30, 0, 3, 3, 2);
INSERT INTO main_character VALUES (300, 60, 60, 30, 0, 3, 3, 3);

-- 1 HP item (hp healed), 2 life item, 3-5 gold 10, 50, 100.
CREATE TABLE Item (ID INTEGER PRIMARY KEY, value INTEGER);
INSERT INTO Item VALUES (1, 50);
INSERT INTO Item VALUES (2, 1);
INSERT INTO Item VALUES (3, 10);
INSERT INTO Item VALUES (4, 50);
INSERT INTO Item VALUES (5, 100);

-- 1-3 turrets Chong1-3, 4 thrown rock, 5 arrow and turret bullet, 6 final boss shots, 7 knife, 8 tooth.
CREATE TABLE weapon (id INTEGER PRIMARY KEY, dmg INTEGER);
INSERT INTO weapon VALUES (1, 30);
INSERT INTO weapon VALUES (2, 30);
INSERT INTO weapon VALUES (3, 40);
INSERT INTO weapon VALUES (4, 50);
INSERT INTO weapon VALUES (5, 30);
INSERT INTO weapon VALUES (6, 40);
INSERT INTO weapon VALUES (7, 25);
INSERT INTO weapon VALUES (8, 30);

-- 1 boxer, 3 ninja 1/2, 4 ninja 3, 5 swordsman, 6 zombies, 7 Boss1, 8 BossHammer, 9 final boss Trum.
CREATE TABLE creep (id INTEGER PRIMARY KEY, hp INTEGER, dmg INTEGER);
INSERT INTO creep VALUES (1, 180, 30);
INSERT INTO creep VALUES (3, 120, 25);
INSERT INTO creep VALUES (4, 150, 30);
INSERT INTO creep VALUES (5, 180, 35);
INSERT INTO creep VALUES (6, 90, 25);
INSERT INTO creep VALUES (7, 900, 50);
INSERT INTO creep VALUES (8, 1200, 60);
INSERT INTO creep VALUES (9, 1500, 70);
