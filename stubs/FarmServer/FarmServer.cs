// Stand-in for the game's server, which is not ours: it keeps the state of stubs/seed.json in
// memory and answers the client's calls (storehouses and sales, friends, their farms and ranches,
// the time) so that every job runs on this machine. Not the real server's protocol.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace Stubs
{
    public class Item
    {
        public int cId;
        public string cName;
        public int amount;
        public int price;
        public int level;
    }

    /// <summary>
    /// A friend's plot; q is how many seconds before the server started it was planted.
    /// </summary>
    public class Plot
    {
        public int a;
        public int b;
        public int q;
        public int m;
        public int l;
    }

    /// <summary>
    /// A friend's animal; growTime is how many seconds before the server started it began.
    /// </summary>
    public class RanchAnimal
    {
        public int cId;
        public int serial;
        public int growTime;
    }

    public class FriendSeed
    {
        public int userId;
        public string userName;
        public int exp;
        public List<Plot> plots = new List<Plot>();
        public List<RanchAnimal> animals = new List<RanchAnimal>();
    }

    public class Seed
    {
        public int userId;
        public int money;
        public List<Item> farmStore = new List<Item>();
        public List<Item> ranchStore = new List<Item>();
        public List<FriendSeed> friends = new List<FriendSeed>();
    }

    public class FarmServer
    {
        public readonly Seed State;
        private readonly int startTime = Now();
        private HttpListener listener;

        public FarmServer(string seedJson)
        {
            this.State = JsonConvert.DeserializeObject<Seed>(seedJson);
        }

        /// <summary>
        /// Port from the argument, else 8087, the one ServerUrl in src/App.config names.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8087;
            new FarmServer(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json"))).Start(port);
            Console.WriteLine("FarmServer on http://localhost:" + port + "/ (Ctrl+C stops it)");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start(int port)
        {
            this.listener = new HttpListener();
            this.listener.Prefixes.Add("http://localhost:" + port + "/");
            this.listener.Start();
            new Thread(this.Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            this.listener.Close();
        }

        private static int Now()
        {
            return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = this.listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                object answer;
                lock (this.State)
                {
                    answer = this.Answer(context.Request.Url.AbsolutePath, context.Request.QueryString);
                }
                byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private object Answer(string path, NameValueCollection query)
        {
            int uId = ToInt(query["uId"]);
            FriendSeed friend = this.State.friends.FirstOrDefault(f => f.userId == uId) ?? new FriendSeed();
            switch (path)
            {
                case "/time":
                    return new { time = Now() };
                case "/friend/list":
                    return this.State.friends.Select(f => new { f.userId, f.userName });
                case "/friend/farm":
                    return new { exp = friend.exp, farmlandStatus = friend.plots.Select(p => new { p.a, p.b, q = this.startTime - p.q, p.m, p.l }) };
                case "/friend/ranch":
                    return friend.animals.Select(a => new { a.cId, a.serial, growTime = this.startTime - a.growTime });
                case "/farm/store":
                    return uId == this.State.userId ? this.State.farmStore : new List<Item>();
                case "/ranch/store":
                    // Names go out as letters and digits only, e.g. u9e21u86cb.
                    return this.State.ranchStore.Select(i => new { i.cId, cName = string.Concat(i.cName.Select(c => "u" + ((int)c).ToString("x4"))), i.amount, i.price, i.level });
                case "/farm/sale":
                    return this.Sale(this.State.farmStore, ToInt(query["cId"]), ToInt(query["amount"]), false);
                case "/ranch/sale":
                    if (uId != this.State.userId)
                        return Fail("这不是你的牧场");
                    return this.Sale(this.State.ranchStore, ToInt(query["cId"]), ToInt(query["amount"]), true);
                case "/farm/saleall":
                    return this.SaleAll(this.State.farmStore, (query["cIds"] ?? "").Split(',').Select(ToInt).ToList());
                case "/ranch/saleall":
                    return this.SaleAll(this.State.ranchStore, this.State.ranchStore.Select(i => i.cId).ToList());
                default:
                    return Fail("未知的请求 " + path);
            }
        }

        private object Sale(List<Item> store, int cId, int amount, bool html)
        {
            Item item = store.FirstOrDefault(i => i.cId == cId);
            if (item == null)
                return Fail("仓库里没有这种物品");
            if (amount <= 0 || amount > item.amount)
                return Fail("仓库里只有" + item.amount + "个" + item.cName);
            item.amount -= amount;
            if (item.amount == 0)
                store.Remove(item);
            int money = amount * item.price;
            this.State.money += money;
            string direction = html
                ? "成功卖出<b>" + amount + "</b>个" + item.cName + " 获得<font color='red'>" + money + "</font>金钱!"
                : "成功卖出" + amount + "个" + item.cName;
            return new { code = 1, money, direction };
        }

        private object SaleAll(List<Item> store, List<int> cIds)
        {
            List<Item> sold = store.Where(i => cIds.Contains(i.cId)).ToList();
            if (sold.Count == 0)
                return Fail("没有可卖的物品");
            int money = sold.Sum(i => i.amount * i.price);
            store.RemoveAll(sold.Contains);
            this.State.money += money;
            return new { code = 1, money, direction = "成功卖出" + sold.Count + "种物品" };
        }

        private static object Fail(string reason)
        {
            return new { code = 0, direction = reason };
        }

        private static int ToInt(string text)
        {
            int value;
            int.TryParse(text, out value);
            return value;
        }
    }
}
