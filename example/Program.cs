/*
 * The sniffing lesson without Unity: builds the objects that the lesson's scene holds, lets Host
 * start them, types the two arguments in as the learner's telnet login and clicks through it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

if (args.Length != 2)
{
    Console.WriteLine("usage: dotnet run --project example -- USER PASSWORD");
    return 1;
}

T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

var sniffer = Add<ClickButton>("Sniffer");
sniffer.test = Add<Text>("test");
sniffer.bu1 = Add<Button>("Send user name");
sniffer.bu2 = Add<Button>("Send password");
sniffer.bu3 = Add<Button>("Show packets");
sniffer.bu4 = Add<Button>("Clear");
sniffer.User = Add<Text>("User");
sniffer.Passwd = Add<Text>("Passwd");
sniffer.User1 = Add<Text>("User1");
sniffer.Passwd1 = Add<Text>("Passwd1");

var view = Add<ViewPacket>("ViewPacket");
view.scb1 = Add<Scrollbar>("Scrollbar");
view.bu1 = Add<Button>("View packets");
view.bu2 = Add<Button>("Reset");
view.user = Add<InputField>("user");
view.pawd = Add<InputField>("pawd");
view.getbutton = sniffer;

Host.Step();
sniffer.User.text = args[0];
sniffer.Passwd.text = args[1];
Host.Click(sniffer.bu1.gameObject);
Host.Click(sniffer.bu2.gameObject);
Host.Click(view.bu1.gameObject);
// The scroll takes 0.01 every 0.5 s down to the value that the login's length gives.
Host.Run((1 - sniffer.value) * 50 + 1);

Console.WriteLine("--- sniffer window ---");
Console.WriteLine(sniffer.test.text);
Console.WriteLine("User1: " + sniffer.User1.text);
Console.WriteLine("Passwd1: " + sniffer.Passwd1.text);
Console.WriteLine("scrollbar: " + view.scb1.value);
return 0;
