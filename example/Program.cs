// Starts the game at MainMenu and plays one typed command a line until the input ends.
using System;

Session session = new Session();
Console.Write(session.Screen());
string line;
while ((line = Console.ReadLine()) != null) {
    Console.Write(session.Do(line));
}
