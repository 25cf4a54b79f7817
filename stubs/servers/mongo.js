// Stand-in for a private MongoDB server (cloud mode of the program, DbMongo.cs).
// Usage: node stubs/servers/mongo.js PORT [ADMIN_USER ADMIN_PASS]   (packages: stubs/servers/mongo-install.sh)
// The wire protocol, queries, updates, indexes and aggregation come from the congodb server of the npm package
// @push.rocks/smartmongo 2.2.0 (in memory, 127.0.0.1). This file adds what that server lacks and the program needs:
// users (createUser/usersInfo/updateUser/dropUser) with SCRAM-SHA-256/SHA-1 login, so a wrong password fails as on
// a real server; _id values of any BSON type (string, Guid); Guid/byte[] kept intact on update; unique indexes
// enforced (E11000); command names in any letter case (collstats); compact. The admin user on "admin" is
// ADMIN_USER/ADMIN_PASS (default admin/admin).
const crypto = require('node:crypto');
const path = require('node:path');
const { pathToFileURL } = require('node:url');

(async () => {
const here = __dirname;
const pkg = path.join(here, 'node_modules', '@push.rocks', 'smartmongo', 'dist_ts', 'congodb');
const congo = await import(pathToFileURL(path.join(pkg, 'index.js')).href);
const { UpdateEngine } = await import(pathToFileURL(path.join(pkg, 'engine', 'UpdateEngine.js')).href);
const bson = congo.plugins.bson;

const port = parseInt(process.argv[2] || '27017', 10);
const adminUser = process.argv[3] || 'admin';
const adminPass = process.argv[4] || 'admin';

// ---------- users and SCRAM ----------
const users = new Map(); // "db\0user" -> { user, db, roles, creds: { 'SCRAM-SHA-1': {...}, 'SCRAM-SHA-256': {...} } }
const conversations = new Map();
let conversationCounter = 0;

const mech = {
  'SCRAM-SHA-1': { hash: 'sha1', iterations: 10000, pwd: (u, p) => crypto.createHash('md5').update(`${u}:mongo:${p}`).digest('hex') },
  'SCRAM-SHA-256': { hash: 'sha256', iterations: 15000, pwd: (u, p) => p.normalize('NFKC') },
};
const hmac = (h, key, text) => crypto.createHmac(h, key).update(text).digest();
function makeCreds(user, pass) {
  const creds = {};
  for (const [name, m] of Object.entries(mech)) {
    const salt = crypto.randomBytes(16);
    const salted = crypto.pbkdf2Sync(m.pwd(user, pass), salt, m.iterations, m.hash === 'sha1' ? 20 : 32, m.hash);
    const clientKey = hmac(m.hash, salted, 'Client Key');
    creds[name] = { salt, iterations: m.iterations, storedKey: crypto.createHash(m.hash).update(clientKey).digest(),
      serverKey: hmac(m.hash, salted, 'Server Key') };
  }
  return creds;
}
function putUser(db, user, pass, roles) {
  users.set(db + '\0' + user, { user, db, roles: roles || [], creds: makeCreds(user, pass) });
}
putUser('admin', adminUser, adminPass, [{ role: 'root', db: 'admin' }]);

const payloadText = (p) => Buffer.from(p && p.buffer ? p.buffer : p || []).toString('utf8');
const attrs = (s) => Object.fromEntries(s.split(',').filter(x => x.includes('=')).map(x => [x[0], x.slice(2)]));
const authFailed = { ok: 0, errmsg: 'Authentication failed.', code: 18, codeName: 'AuthenticationFailed' };

function saslStart(db, cmd) {
  const m = cmd.mechanism;
  const text = payloadText(cmd.payload);
  const bare = text.replace(/^[^,]*,[^,]*,/, ''); // strip the gs2 header "n,,"
  const a = attrs(bare);
  const u = users.get(db + '\0' + (a.n || '').replace(/=2C/g, ',').replace(/=3D/g, '='));
  if (!mech[m] || !u || !a.r) return authFailed;
  const c = u.creds[m];
  const nonce = a.r + crypto.randomBytes(18).toString('base64');
  const serverFirst = `r=${nonce},s=${c.salt.toString('base64')},i=${c.iterations}`;
  const id = ++conversationCounter;
  conversations.set(id, { m, c, bare, serverFirst, nonce });
  return { ok: 1, conversationId: id, done: false, payload: new bson.Binary(Buffer.from(serverFirst)) };
}
function saslContinue(cmd) {
  const conv = conversations.get(Number(cmd.conversationId));
  conversations.delete(Number(cmd.conversationId));
  if (!conv) return authFailed;
  const text = payloadText(cmd.payload);
  const a = attrs(text);
  if (a.r !== conv.nonce || !a.p) return authFailed;
  const h = mech[conv.m].hash;
  const authMessage = `${conv.bare},${conv.serverFirst},${text.slice(0, text.lastIndexOf(',p='))}`;
  const signature = hmac(h, conv.c.storedKey, authMessage);
  const proof = Buffer.from(a.p, 'base64');
  if (proof.length !== signature.length) return authFailed;
  const clientKey = Buffer.from(proof.map((b, i) => b ^ signature[i]));
  if (!crypto.createHash(h).update(clientKey).digest().equals(conv.c.storedKey)) return authFailed;
  const v = hmac(h, conv.c.serverKey, authMessage).toString('base64');
  return { ok: 1, conversationId: Number(cmd.conversationId), done: true, payload: new bson.Binary(Buffer.from('v=' + v)) };
}

function userCommand(name, db, cmd) {
  if (name === 'createUser') {
    if (users.has(db + '\0' + cmd.createUser)) return { ok: 0, errmsg: `User "${cmd.createUser}@${db}" already exists`, code: 51003, codeName: 'Location51003' };
    putUser(db, cmd.createUser, String(cmd.pwd), cmd.roles);
    return { ok: 1 };
  }
  if (name === 'updateUser') {
    const u = users.get(db + '\0' + cmd.updateUser);
    if (!u) return { ok: 0, errmsg: `Could not find user "${cmd.updateUser}" for db "${db}"`, code: 11, codeName: 'UserNotFound' };
    if (cmd.pwd !== undefined) u.creds = makeCreds(u.user, String(cmd.pwd));
    if (cmd.roles) u.roles = cmd.roles;
    return { ok: 1 };
  }
  if (name === 'dropUser') {
    return users.delete(db + '\0' + cmd.dropUser) ? { ok: 1 }
      : { ok: 0, errmsg: `User '${cmd.dropUser}@${db}' not found`, code: 11, codeName: 'UserNotFound' };
  }
  // usersInfo: 1 | "name" | { user, db } | [ ... ]
  let q = cmd.usersInfo;
  const wanted = (Array.isArray(q) ? q : [q]).map(x => typeof x === 'string' ? { user: x, db } : x);
  const list = [...users.values()].filter(u => wanted.some(w => (w === 1 || typeof w === 'number') ? u.db === db
    : u.user === w.user && u.db === (w.db || db)));
  return { ok: 1, users: list.map(u => ({ _id: `${u.db}.${u.user}`, user: u.user, db: u.db, roles: u.roles,
    mechanisms: Object.keys(mech) })) };
}

// ---------- storage: _id of any type, unique indexes ----------
const idKey = (id) => id instanceof bson.ObjectId ? 'o' + id.toHexString()
  : id && id._bsontype === 'Binary' ? 'b' + id.sub_type + ':' + Buffer.from(id.buffer).toString('hex')
  : 'v' + JSON.stringify(id);
const fieldValue = (doc, p) => p.split('.').reduce((o, k) => (o == null ? undefined : o[k]), doc);
const valueKey = (v) => v === undefined || v === null ? 'null' : typeof v === 'object' ? idKey(v) : 'v' + JSON.stringify(v);

class StandInStorage extends congo.MemoryStorageAdapter {
  async checkUnique(dbName, collName, doc, ownKey) {
    const indexes = (await this.getIndexes(dbName, collName)).filter(i => i.unique && i.name !== '_id_');
    if (indexes.length === 0) return;
    const coll = this.ensureCollection(dbName, collName);
    for (const ix of indexes) {
      const fields = Object.keys(ix.key);
      const key = fields.map(f => valueKey(fieldValue(doc, f))).join('|');
      for (const [k, other] of coll) {
        if (k !== ownKey && fields.map(f => valueKey(fieldValue(other, f))).join('|') === key) {
          const e = new Error(`E11000 duplicate key error collection: ${dbName}.${collName} index: ${ix.name} dup key: ${JSON.stringify(fields.map(f => fieldValue(doc, f)))}`);
          e.code = 11000;
          throw e;
        }
      }
    }
  }
  async insertOne(dbName, collName, doc) {
    const coll = this.ensureCollection(dbName, collName);
    const stored = { ...doc };
    if (stored._id === undefined || stored._id === null) stored._id = new bson.ObjectId();
    const k = idKey(stored._id);
    if (coll.has(k)) {
      const e = new Error(`E11000 duplicate key error collection: ${dbName}.${collName} index: _id_ dup key: { _id: ${k} }`);
      e.code = 11000;
      throw e;
    }
    await this.checkUnique(dbName, collName, stored, k);
    coll.set(k, stored);
    return stored;
  }
  async findById(dbName, collName, id) {
    return this.ensureCollection(dbName, collName).get(idKey(id)) || null;
  }
  async updateById(dbName, collName, id, doc) {
    const coll = this.ensureCollection(dbName, collName);
    const k = idKey(id);
    if (!coll.has(k)) return false;
    await this.checkUnique(dbName, collName, doc, k);
    coll.set(k, doc);
    return true;
  }
  async deleteById(dbName, collName, id) {
    return this.ensureCollection(dbName, collName).delete(idKey(id));
  }
}

// The update engine's copy turns Binary (Guid, byte[]) and other BSON values into plain objects: keep them whole.
const deepClone = UpdateEngine.deepClone.bind(UpdateEngine);
UpdateEngine.deepClone = function (obj) {
  if (obj && typeof obj === 'object' && obj._bsontype && !(obj instanceof bson.ObjectId)) {
    return obj._bsontype === 'Binary' ? new bson.Binary(Buffer.from(obj.buffer), obj.sub_type) : obj;
  }
  if (obj instanceof Uint8Array) return Buffer.from(obj);
  return deepClone(obj);
};

// ---------- server and command routing ----------
const server = new congo.CongoServer({ port, host: '127.0.0.1' });
const storage = new StandInStorage();
server.storage = storage;
await server.start();
const router = server.commandRouter;
router.storage = storage;
const route = router.route.bind(router);
const lowerNames = () => new Map([...router.handlers.keys()].map(k => [k.toLowerCase(), k]));

router.route = async (parsed) => {
  let { commandName, command, database } = parsed;
  if (commandName === 'saslStart') return saslStart(database, command);
  if (commandName === 'saslContinue') return saslContinue(command);
  if (['createUser', 'updateUser', 'dropUser', 'usersInfo'].includes(commandName)) return userCommand(commandName, database, command);
  if (commandName.toLowerCase() === 'compact') return { ok: 1, bytesFreed: 0 };
  if (!router.handlers.has(commandName) && lowerNames().has(commandName.toLowerCase())) {
    const name = lowerNames().get(commandName.toLowerCase());
    const renamed = { [name]: command[commandName] };
    for (const [k, v] of Object.entries(command)) if (k !== commandName) renamed[k] = v;
    parsed = { ...parsed, commandName: name, command: renamed };
  }
  const reply = await route(parsed);
  if (commandName === 'hello' || commandName.toLowerCase() === 'ismaster') {
    if (typeof command.saslSupportedMechs === 'string') {
      const [db, ...rest] = command.saslSupportedMechs.split('.');
      if (users.has(db + '\0' + rest.join('.'))) reply.saslSupportedMechs = Object.keys(mech);
      else delete reply.saslSupportedMechs;
    }
    const spec = command.speculativeAuthenticate;
    if (spec && spec.saslStart !== undefined) {
      const r = saslStart(spec.db || database, spec);
      if (r.ok) reply.speculativeAuthenticate = r;
    }
  }
  return reply;
};

console.log(`mongo stand-in on 127.0.0.1:${port}`);
})().catch((e) => { console.error(e); process.exit(1); });
