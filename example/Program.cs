/*
 * Wraps each command-line argument in a Greeting and enqueues it through one shared Sender. It
 * then prints the type's full name next to the greeting's JSON.
 */
using System;
using MessageQuque.Client;
using MessageQuque.Common;
using MessageQuque.Common.Base.Model;

namespace MessageQuque.Example
{
    public class Greeting : ModelBase
    {
        public string Name { get; set; }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            var sender = new Sender<Greeting>();
            foreach (var name in args)
            {
                var greeting = new Greeting { Name = name };
                sender.Enqueue(greeting);
                // For the argument Ann, this prints MessageQuque.Example.Greeting: {"Name":"Ann"}.
                Console.WriteLine($"{typeof(Greeting).FullName}: {greeting.ToJsonSerialize()}");
            }
        }
    }
}
