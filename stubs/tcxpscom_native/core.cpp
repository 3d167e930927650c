// Stand-in for the native configuration and call core `tcxpscom_native`. The real core is the
// phone system's host program, which this machine lacks; this small library lets the C# library
// run here. It keeps every record in memory: objects are handed out as handles to private copies,
// saved and deleted only through batches (IDs given on commit), and each change is reported to the
// registered notification listener. Call-control requests act on a table of call legs (records
// of class CONNECTION) and are answered through the registered call-manager listener.
#include "core.h"

#include <algorithm>
#include <chrono>
#include <cstdlib>
#include <cstring>
#include <mutex>
#include <set>

namespace {

struct Box { H obj; };

struct Op { bool del; H obj; std::string cls; };

struct Note { std::string entity; int id; int op; };

enum { Inserted = 0, Updated = 1, Deleted = 2 };

using Record = std::map<std::string, Value>;

std::recursive_mutex mu;
std::map<std::string, std::map<int, Record>> store;
std::map<std::string, int> lastId;
std::map<Obj*, std::vector<Op>> batches;
std::vector<Note> pendingNotes;
bool connected = false;
int commits = 0;

typedef void (*NotificationCallback)(const char* entity, int id, int operation);
typedef void (*CallManagerCallback)(int isNotification, const char* transactionID, int status, int notificationExpected, PLH* result);
NotificationCallback notifier = nullptr;
CallManagerCallback callManager = nullptr;

H& O(void* h) { return static_cast<Box*>(h)->obj; }

void* box(const H& o) { return o ? new Box{o} : nullptr; }

std::string upper(const char* text)
{
    std::string s = text ? text : "";
    std::transform(s.begin(), s.end(), s.begin(), [](unsigned char c) { return (char)std::toupper(c); });
    return s;
}

int64_t asInt(const Value& v)
{
    switch (v.k)
    {
    case Value::Int: return v.i;
    case Value::Ref: return v.pending && v.pending->id ? v.pending->id : v.i;
    case Value::Str: return std::strtoll(v.s.c_str(), nullptr, 10);
    default: return 0;
    }
}

std::string asStr(const Value& v)
{
    switch (v.k)
    {
    case Value::Str: case Value::Bin: return v.s;
    case Value::Int: case Value::Ref: return std::to_string(asInt(v));
    default: return "";
    }
}

H load(const std::string& cls, int id)
{
    auto c = store.find(cls);
    if (c == store.end())
        return nullptr;
    auto r = c->second.find(id);
    if (r == c->second.end())
        return nullptr;
    auto o = std::make_shared<Obj>();
    o->cls = cls;
    o->id = id;
    o->f = r->second;
    return o;
}

void** toArray(const std::vector<H>& objs, int32_t* sz)
{
    *sz = (int32_t)objs.size();
    if (objs.empty())
        return nullptr;
    auto arr = static_cast<void**>(std::malloc(sizeof(void*) * objs.size()));
    for (size_t i = 0; i < objs.size(); ++i)
        arr[i] = box(objs[i]);
    return arr;
}

template <class Pred>
std::vector<H> select(const std::string& cls, Pred pred)
{
    std::vector<H> res;
    auto c = store.find(cls);
    if (c == store.end())
        return res;
    for (auto& r : c->second)
        if (pred(r.second))
            res.push_back(load(cls, r.first));
    return res;
}

// A reference to an object that got its ID meanwhile becomes a plain reference by ID.
void resolve(Record& rec)
{
    for (auto& v : rec)
        if (v.second.k == Value::Ref && v.second.pending && v.second.pending->id)
        {
            v.second.i = v.second.pending->id;
            v.second.pending.reset();
        }
}

void notifyLater(const std::string& entity, int id, int op)
{
    pendingNotes.push_back({entity, id, op});
}

// Listeners run after the store's lock is released, so they may call back in freely.
void dispatch(std::unique_lock<std::recursive_mutex>& lock)
{
    std::vector<Note> notes;
    notes.swap(pendingNotes);
    auto cb = notifier;
    lock.unlock();
    if (cb)
        for (auto& n : notes)
            cb(n.entity.c_str(), n.id, n.op);
}

// Writes an object's fields into the store, giving it an ID when it has none.
int upsert(const H& o, const std::string& cls)
{
    o->cls = cls;
    if (!o->id && !o->idField.empty())
        o->id = (int)asInt(o->f[o->idField]);
    bool insert = !o->id || !store[cls].count(o->id);
    if (!o->id)
        o->id = ++lastId[cls];
    lastId[cls] = std::max(lastId[cls], o->id);
    if (!o->idField.empty())
        o->f[o->idField] = Value{Value::Int, o->id};
    resolve(o->f);
    store[cls][o->id] = o->f;
    notifyLater(cls, o->id, insert ? Inserted : Updated);
    return insert ? Inserted : Updated;
}

bool erase(const H& o, const std::string& cls)
{
    if (!o->id || !store[cls].erase(o->id))
        return false;
    notifyLater(cls, o->id, Deleted);
    return true;
}

Record* record(const std::string& cls, int id)
{
    auto c = store.find(cls);
    if (c == store.end())
        return nullptr;
    auto r = c->second.find(id);
    return r == c->second.end() ? nullptr : &r->second;
}

H newList()
{
    auto o = std::make_shared<Obj>();
    o->cls = "PARAMLIST";
    return o;
}

} // namespace

extern "C" {

// ---- records of the wrapper types -------------------------------------------------------------

void* rt_construct(const char* cls, PLH* from)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    auto o = std::make_shared<Obj>();
    o->cls = cls;
    if (from && from->h)
        o->f = O(from->h)->f;
    return box(o);
}

void* rt_by_id(const char* cls, int id)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    return box(load(cls, id));
}

void* rt_first_int(const char* cls, const char* field, int64_t v)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    auto res = select(cls, [&](Record& r) { return r.count(field) && asInt(r[field]) == v; });
    return res.empty() ? nullptr : box(res.front());
}

void* rt_first_str(const char* cls, const char* field, const char* v)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    auto res = select(cls, [&](Record& r) { return r.count(field) && asStr(r[field]) == (v ? v : ""); });
    return res.empty() ? nullptr : box(res.front());
}

void** rt_all(const char* cls, int32_t* sz)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    return toArray(select(cls, [](Record&) { return true; }), sz);
}

void** rt_select_int(const char* cls, const char* field, int64_t v, int32_t* sz)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    return toArray(select(cls, [&](Record& r) { return asInt(r[field]) == v; }), sz);
}

void** rt_select_str(const char* cls, const char* field, const char* v, int32_t* sz)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    return toArray(select(cls, [&](Record& r) { return asStr(r[field]) == (v ? v : ""); }), sz);
}

void** rt_children(void* h, const char* childcls, const char* field, int32_t* sz)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    int id = O(h)->id;
    if (!id)
    {
        *sz = 0;
        return nullptr;
    }
    return toArray(select(childcls, [&](Record& r) { return r.count(field) && asInt(r[field]) == id; }), sz);
}

// The new children of an object: they point at it now, new ones are saved with it, and the
// children it had before that the list leaves out are deleted then.
void rt_set_children(void* h, void** data, int32_t n, const char* childcls, const char* field)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    std::vector<H> children;
    for (int32_t i = 0; i < n; ++i)
        if (data[i])
        {
            rt_set_ref(data[i], field, h);
            children.push_back(O(data[i]));
        }
    std::string cls = childcls ? childcls : children.empty() ? "" : children.front()->cls;
    O(h)->lists[field] = {cls, children};
}

void rt_release_array(void* arr) { std::free(arr); }

void rt_destruct(void* h) { delete static_cast<Box*>(h); }

int32_t rt_id(void* h) { return h ? O(h)->id : 0; }

int32_t rt_batch(void* list, void* h, int del, const char* table, const char* idField)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    auto& o = O(h);
    if (idField && *idField)
        o->idField = idField;
    batches[O(list).get()].push_back({del != 0, o, table ? upper(table) : o->cls});
    return 1;
}

int32_t rt_refresh(void* h)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    auto& o = O(h);
    auto rec = o->id ? record(o->cls, o->id) : nullptr;
    if (!rec)
        return 0;
    o->f = *rec;
    return 1;
}

int32_t rt_reload(void* h, int id)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    O(h)->id = id;
    return rt_refresh(h);
}

int32_t rt_batch_id(void* result, const char* cls)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    auto& f = O(result)->f;
    auto it = f.find(std::string("first_id.") + cls);
    return it == f.end() ? 0 : (int32_t)it->second.i;
}

int64_t rt_get_int(void* h, const char* field)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    auto& f = O(h)->f;
    auto it = f.find(field);
    return it == f.end() ? 0 : asInt(it->second);
}

void rt_set_int(void* h, const char* field, int64_t v)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    O(h)->f[field] = Value{Value::Int, v};
}

const char* rt_get_str(void* h, const char* field, int32_t* sz)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    auto& o = O(h);
    auto it = o->f.find(field);
    if (it == o->f.end())
    {
        // A field never set reads as an empty string, as the core's columns do.
        if (sz)
            *sz = 0;
        return "";
    }
    auto& s = o->scratch[field];
    s = asStr(it->second);
    if (sz)
        *sz = (int32_t)s.size();
    return s.c_str();
}

void rt_set_str(void* h, const char* field, const char* v)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    if (!v)
        O(h)->f.erase(field);
    else
    {
        Value val;
        val.k = Value::Str;
        val.s = v;
        O(h)->f[field] = val;
    }
}

void* rt_get_ref(void* h, const char* field)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    auto& f = O(h)->f;
    auto it = f.find(field);
    if (it == f.end() || it->second.k != Value::Ref)
        return nullptr;
    auto& v = it->second;
    if (v.pending && !v.pending->id)
        return box(v.pending);
    return box(load(v.s, (int)asInt(v)));
}

void rt_set_ref(void* h, const char* field, void* other)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    Value v;
    if (other)
    {
        auto& t = O(other);
        v.k = Value::Ref;
        v.s = t->cls;
        v.i = t->id;
        if (!t->id)
            v.pending = t;
    }
    O(h)->f[field] = v;
}

// ---- parameter lists --------------------------------------------------------------------------

void* construct_WParamListHolder(PLH* from)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    auto o = newList();
    if (from && from->h)
        o->f = O(from->h)->f;
    return box(o);
}

void* construct_WParamListHolder_by_ID(const char* cls, int id) { return rt_by_id(upper(cls).c_str(), id); }

void destruct_WParamListHolder(void* h) { rt_destruct(h); }

void** get_WParamListHolder_all(const char* cls, int32_t* sz) { return rt_all(upper(cls).c_str(), sz); }

void ReleaseArray_WParamListHolder_all(void* arr) { std::free(arr); }

void** get_WParamListHolder_by_string_value(const char* cls, const char* field, const char* v, int32_t* sz)
{
    return rt_select_str(upper(cls).c_str(), field, v, sz);
}

void** get_WParamListHolder_by_int_value(const char* cls, const char* field, int32_t v, int32_t* sz)
{
    return rt_select_int(upper(cls).c_str(), field, v, sz);
}

void** direct_search_object(const char* cls, const char* table, const char* field, const char* v, int32_t* sz)
{
    if (!field)
        return rt_all(upper(table).c_str(), sz);
    return rt_select_str(upper(table).c_str(), field, v, sz);
}

int32_t update_object(void* h, const char* refreshClass, const char* table, const char* idField)
{
    std::unique_lock<std::recursive_mutex> lock(mu);
    auto& o = O(h);
    o->idField = idField;
    upsert(o, upper(table));
    dispatch(lock);
    return 1;
}

int32_t delete_object(void* h, const char* table, const char* idField)
{
    std::unique_lock<std::recursive_mutex> lock(mu);
    auto& o = O(h);
    o->idField = idField;
    if (!o->id)
        o->id = (int)asInt(o->f[idField]);
    bool done = erase(o, upper(table));
    dispatch(lock);
    return done;
}

int32_t save_batch_WParamListHolder(void* h, const char* table, const char* idField, void* list) { return rt_batch(list, h, 0, table, idField); }

int32_t delete_batch_WParamListHolder(void* h, const char* table, const char* idField, void* list) { return rt_batch(list, h, 1, table, idField); }

int32_t append_batch_update(void* list, void* events, const char* table, const char* idField) { return rt_batch(list, events, 0, table, idField); }

void discard_all_data(void* h)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    O(h)->f.clear();
}

void set_paramlist_int32(void* h, const char* name, uint32_t v) { rt_set_int(h, name, (int32_t)v); }
uint32_t get_paramlist_int32(void* h, const char* name) { return h ? (uint32_t)rt_get_int(h, name) : 0; }
void set_paramlist_int64(void* h, const char* name, uint64_t v) { rt_set_int(h, name, (int64_t)v); }
uint64_t get_paramlist_int64(void* h, const char* name) { return h ? (uint64_t)rt_get_int(h, name) : 0; }
void set_paramlist_string(void* h, const char* name, const char* v) { rt_set_str(h, name, v); }
const char* get_paramlist_string(void* h, const char* name) { return h ? rt_get_str(h, name, nullptr) : nullptr; }
void set_paramlist_handle(void* h, const char* name, void* v) { rt_set_ref(h, name, v); }

void set_paramlist_binary(void* h, const char* name, const uint8_t* data, int32_t sz)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    Value v;
    v.k = Value::Bin;
    v.s.assign(reinterpret_cast<const char*>(data), sz);
    O(h)->f[name] = v;
}

const char* get_paramlist_binary(void* h, const char* name, int32_t* sz) { return rt_get_str(h, name, sz); }

void set_paramlist_stringarray(void* h, const char* name, const char** data, int32_t sz)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    Value v;
    v.k = Value::StrArr;
    for (int32_t i = 0; i < sz; ++i)
        v.arr.push_back(data[i] ? data[i] : "");
    O(h)->f[name] = v;
}

static char** strings(const std::vector<std::string>& items, int32_t* sz)
{
    *sz = (int32_t)items.size();
    auto arr = static_cast<char**>(std::calloc(items.size() + 1, sizeof(char*)));
    for (size_t i = 0; i < items.size(); ++i)
        arr[i] = strdup(items[i].c_str());
    return arr;
}

char** get_paramlist_stringarray(void* h, const char* name, int32_t* sz)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    auto& f = O(h)->f;
    auto it = f.find(name);
    if (it == f.end())
    {
        *sz = 0;
        return nullptr;
    }
    return strings(it->second.arr, sz);
}

char** get_paramlist_names(void* h, int32_t* sz)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    std::vector<std::string> names;
    for (auto& v : O(h)->f)
        names.push_back(v.first);
    return strings(names, sz);
}

void Release_paramlist_stringarray(char** arr)
{
    if (!arr)
        return;
    for (char** p = arr; *p; ++p)
        std::free(*p);
    std::free(arr);
}

int32_t get_returned_string_len(const char* s) { return s ? (int32_t)std::strlen(s) : 0; }

// ---- batches ----------------------------------------------------------------------------------

int32_t dn_kind(const char* cls);

// Applies the queued saves and deletes at once: new objects get their IDs first, so that
// references between objects of the same batch resolve to them. A DN's own record (an extension,
// a queue, ...) takes the ID of its DN, which is given before it.
void* commit_batch(void* list, const char* name)
{
    std::unique_lock<std::recursive_mutex> lock(mu);
    auto ops = std::move(batches[O(list).get()]);
    batches.erase(O(list).get());
    std::set<Obj*> queued;
    for (auto& op : ops)
        queued.insert(op.obj.get());
    for (size_t k = 0; k < ops.size(); ++k)
        if (!ops[k].del)
            for (auto& l : ops[k].obj->lists)
                for (auto& c : l.second.second)
                    if (!c->id && queued.insert(c.get()).second)
                        ops.push_back({false, c, c->cls});
    auto result = newList();
    int counts[3] = {0, 0, 0};
    for (bool kinds : {false, true})
        for (auto& op : ops)
            if (!op.del && !op.obj->id && (dn_kind(op.cls.c_str()) != 0) == kinds)
            {
                op.obj->cls = op.cls;
                int dn = kinds ? (int)asInt(op.obj->f["fkiddn"]) : 0;
                op.obj->id = dn && !store[op.cls].count(dn) ? dn : ++lastId[op.cls];
                // The result names the first ID given per class, for get_id_from_batch_T.
                result->f.emplace("first_id." + op.cls, Value{Value::Int, op.obj->id});
            }
    for (auto& op : ops)
    {
        if (op.del)
            counts[Deleted] += erase(op.obj, op.cls);
        else
            counts[upsert(op.obj, op.cls)]++;
    }
    for (auto& op : ops)
    {
        if (op.del)
            continue;
        for (auto& l : op.obj->lists)
        {
            // Children that were stored already only change owner; their other fields stay.
            std::set<int> kept;
            for (auto& c : l.second.second)
            {
                kept.insert(c->id);
                if (auto rec = record(l.second.first, c->id))
                    (*rec)[l.first] = Value{Value::Ref, op.obj->id, op.obj->cls};
            }
            std::vector<int> gone;
            for (auto& r : store[l.second.first])
                if (asInt(r.second[l.first]) == op.obj->id && !kept.count(r.first))
                    gone.push_back(r.first);
            for (int id : gone)
            {
                store[l.second.first].erase(id);
                notifyLater(l.second.first, id, Deleted);
                counts[Deleted]++;
            }
        }
        op.obj->lists.clear();
    }
    ++commits;
    Value text;
    text.k = Value::Str;
    text.s = std::string(name ? name : "") + ": " + std::to_string(counts[Inserted]) + " inserted, " +
             std::to_string(counts[Updated]) + " updated, " + std::to_string(counts[Deleted]) + " deleted";
    result->f["explanation"] = text;
    result->f["inserted"] = Value{Value::Int, counts[Inserted]};
    result->f["updated"] = Value{Value::Int, counts[Updated]};
    result->f["deleted"] = Value{Value::Int, counts[Deleted]};
    void* h = box(result);
    dispatch(lock);
    return h;
}

// ---- lookups ----------------------------------------------------------------------------------

void* lookup_dnprop(int ownerid, const char* name)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    auto res = select("Wdnprop", [&](Record& r) { return asInt(r["fkiddn"]) == ownerid && asStr(r["name"]) == name; });
    return res.empty() ? nullptr : box(res.front());
}

void** lookup_all_dnprop(int ownerid, int32_t* sz) { return rt_select_int("Wdnprop", "fkiddn", ownerid, sz); }

static std::string digits(const std::string& s)
{
    std::string d;
    for (char c : s)
        if (std::isdigit((unsigned char)c))
            d += c;
    return d;
}

// Numbers match when their digits are equal, or when both have at least min_match digits and the
// last min_match of them are equal.
void** lookup_phonebook_number(int ownerid, const char* to_lookup, uint32_t min_match, int32_t* sz)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    auto want = digits(to_lookup ? to_lookup : "");
    return toArray(select("Wphonebook", [&](Record& r) {
        if (ownerid && asInt(r["fkiddn"]) != ownerid && asInt(r["fkidtenant"]) != ownerid)
            return false;
        auto have = digits(asStr(r["phonenumber"]));
        if (have.empty() || want.empty())
            return false;
        if (have == want)
            return true;
        return min_match <= have.size() && min_match <= want.size() &&
               have.compare(have.size() - min_match, min_match, want, want.size() - min_match, min_match) == 0;
    }), sz);
}

// ---- connection, notifications, statistics, logs ----------------------------------------------

void seed_reference_tables();

// A reference record of the core, written once with the ID it has in the library's enums.
void rt_seed(const char* cls, int id, const char* description)
{
    auto& rec = store[cls][id];
    rec["description"] = Value{Value::Str, 0, description};
    rec["priority"] = Value{Value::Int, id};
    lastId[cls] = std::max(lastId[cls], id);
}

int32_t ps_connect(const char* host, uint32_t port, const char* user, const char* password, const char* database)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    if (!host || !*host)
        return 0;
    connected = true;
    // A fresh core holds the one tenant that every configuration belongs to, with its office
    // calendar: specific hours without slots, which the library reads as all day long.
    if (store["Wtenant"].empty())
    {
        seed_reference_tables();
        auto calendar = std::make_shared<Obj>();
        for (auto& r : store["Wrulehours"])
            if (asStr(r.second["description"]) == "SpecificHours")
                calendar->f["fkidrulehours"] = Value{Value::Ref, r.first, "Wrulehours"};
        upsert(calendar, "Wcalendar");
        auto t = std::make_shared<Obj>();
        Value name;
        name.k = Value::Str;
        name.s = "Default";
        t->f["name"] = name;
        t->f["fkidcalendar"] = Value{Value::Ref, calendar->id, "Wcalendar"};
        upsert(t, "Wtenant");
        pendingNotes.clear();
    }
    return 1;
}

void ps_disconnect()
{
    std::lock_guard<std::recursive_mutex> g(mu);
    connected = false;
}

int32_t ps_connected() { return connected; }

int32_t ps_cm_connected() { return connected && callManager != nullptr; }

const char* ps_get_info(const char* name)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    static std::string value;
    std::string n = name ? name : "";
    value = n == "version" ? "1.0" : n == "build" ? "stand-in" : n == "configversion" ? std::to_string(commits) : "";
    return value.c_str();
}

void RegisterNotificationListener(NotificationCallback cb)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    notifier = cb;
}

int32_t ps_notify(const char* entity, int id, int op)
{
    std::unique_lock<std::recursive_mutex> lock(mu);
    if (!record(entity, id))
        return 0;
    notifyLater(entity, id, op);
    dispatch(lock);
    return 1;
}

int32_t ps_statistics(const char* cls, int32_t initialize)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    // Records of a statistics class are kept from its first save; deinitializing drops them.
    if (!initialize)
        store.erase(upper(cls));
    return 1;
}

int32_t ps_report_log_event(int entrytype, const char* source, int eventid, const char* group, const char* text, int32_t notify)
{
    std::unique_lock<std::recursive_mutex> lock(mu);
    if (!connected)
        return 0;
    auto o = newList();
    o->idField = "ID";
    o->f["entrytype"] = Value{Value::Int, entrytype};
    o->f["source"] = Value{Value::Str, 0, source ? source : ""};
    o->f["group"] = Value{Value::Str, 0, group ? group : ""};
    o->f["text"] = Value{Value::Str, 0, text ? text : ""};
    o->f["eventid"] = Value{Value::Int, eventid};
    o->f["notify"] = Value{Value::Int, notify};
    upsert(o, "LOGEVENT");
    dispatch(lock);
    return 1;
}

} // extern "C"

// ---- call control -----------------------------------------------------------------------------

namespace {

enum Slot
{
    MakeCall = 1879048197, TransferCall = 1879048198, HangUp = 1879048201, PickUp = 1879048202,
    Divert = 1879048203, RegisterLine = 1879048204, BargeIn = 1879048206, Invoke = 1879048207,
    IntercomAnswer = 1879048211, JoinCalls = 1879048212, AttachData = 1879048213
};

enum Status { Dialing = 1, Ringing = 2, Connected = 3 };

int lastCall = 0;

std::string str(const H& o, const char* name)
{
    auto it = o->f.find(name);
    return it == o->f.end() ? "" : asStr(it->second);
}

int num(const H& o, const char* name)
{
    auto it = o->f.find(name);
    return it == o->f.end() ? 0 : (int)asInt(it->second);
}

int dnId(const std::string& number)
{
    if (number.empty())
        return 0;
    for (auto& r : store["Wdn"])
        if (asStr(r.second["value"]) == number)
            return r.first;
    return 0;
}

Value iv(int64_t v) { return Value{Value::Int, v}; }

// The current UTC time as a file time: 100-ns ticks since 1601-01-01.
Value fileTimeNow()
{
    auto ticks = std::chrono::duration_cast<std::chrono::nanoseconds>(
        std::chrono::system_clock::now().time_since_epoch()).count() / 100;
    return iv(ticks + 116444736000000000LL);
}

Record* leg(int id) { return record("CONNECTION", id); }

int addLeg(int call, int legNo, int dn, int status, bool inbound, const std::string& external)
{
    auto o = std::make_shared<Obj>();
    o->idField = "ID";
    o->f["callid"] = iv(call);
    o->f["legid"] = iv(legNo);
    o->f["dnid"] = iv(dn);
    o->f["status"] = iv(status);
    o->f["inbound"] = iv(inbound);
    o->f["laststatuschange"] = fileTimeNow();
    o->f["externalparty"] = Value{Value::Str, 0, external};
    upsert(o, "CONNECTION");
    return o->id;
}

void change(int id, const char* field, int64_t v)
{
    if (auto r = leg(id))
    {
        if (!std::strcmp(field, "status") && asInt((*r)[field]) != v)
            (*r)["laststatuschange"] = fileTimeNow();
        (*r)[field] = iv(v);
        notifyLater("CONNECTION", id, Updated);
    }
}

// Connects a leg and the party that called it, which dials until then.
void answer(int id)
{
    change(id, "status", Connected);
    if (int party = (int)asInt((*leg(id))["partyid"]))
        change(party, "status", Connected);
}

std::vector<int> legsOf(int call)
{
    std::vector<int> ids;
    for (auto& r : store["CONNECTION"])
        if (asInt(r.second["callid"]) == call)
            ids.push_back(r.first);
    return ids;
}

// The DN that a reroute names: a number in "destination", or "[To.ID.External]" in CA_deststr,
// where the DN ID comes first and the external number is looked up when no ID is given.
int routeTarget(const H& p)
{
    auto number = str(p, "destination");
    if (!number.empty())
        return dnId(number);
    auto text = str(p, "CA_deststr");
    if (text.size() < 2 || text.front() != '[' || text.back() != ']')
        return 0;
    text = text.substr(1, text.size() - 2);
    auto first = text.find('.');
    auto second = first == std::string::npos ? first : text.find('.', first + 1);
    if (second == std::string::npos)
        return 0;
    int id = std::atoi(text.substr(first + 1, second - first - 1).c_str());
    if (id)
        return record("Wdn", id) ? id : 0;
    return dnId(text.substr(second + 1));
}

// Moves the leg named by call-id and leg-id to the route target, where it rings.
int reroute(const H& p, std::string& failure)
{
    int id = 0;
    for (int l : legsOf(num(p, "call-id")))
        if (asInt((*leg(l))["legid"]) == num(p, "leg-id"))
            id = l;
    if (!id)
        return failure = "no such connection", 0;
    int dn = routeTarget(p);
    if (!dn)
        return failure = "unknown destination", 0;
    change(id, "dnid", dn);
    change(id, "status", Ringing);
    return id;
}

// Carries out one request on the call table; returns the leg it concerns, or 0 when it fails.
int perform(uint32_t slot, const H& p, std::string& failure)
{
    int legId = num(p, "CA_active_connection_id");
    Record* target = legId ? leg(legId) : nullptr;
    switch (slot)
    {
    case MakeCall:
    {
        auto fromNumber = str(p, "CA_dn").empty() ? str(p, "CA_handler") : str(p, "CA_dn");
        int from = dnId(fromNumber);
        if (!from)
            return failure = "unknown number " + fromNumber, 0;
        auto to = str(p, "CA_to");
        int toDn = dnId(to);
        int call = ++lastCall;
        int a = addLeg(call, 1, from, Dialing, false, to);
        if (toDn)
        {
            int b = addLeg(call, 2, toDn, Ringing, true, fromNumber);
            (*leg(a))["partyid"] = iv(b);
            (*leg(b))["partyid"] = iv(a);
        }
        return a;
    }
    case HangUp:
        if (!target)
            return failure = "no such connection", 0;
        for (int id : legsOf((int)asInt((*target)["callid"])))
        {
            store["CONNECTION"].erase(id);
            notifyLater("CONNECTION", id, Deleted);
        }
        return legId;
    case PickUp: case Divert: case TransferCall:
    {
        if (!target)
            return failure = "no such connection", 0;
        auto number = slot == PickUp ? str(p, "CA_dn") : str(p, "CA_to");
        int dn = dnId(number);
        if (!dn)
            return failure = "unknown number " + number, 0;
        if (slot == PickUp && asInt((*target)["status"]) != Ringing)
            return failure = "the connection does not ring", 0;
        change(legId, "dnid", dn);
        if (slot == PickUp)
            answer(legId);
        else
            change(legId, "status", Ringing);
        return legId;
    }
    case BargeIn:
    {
        int dn = dnId(str(p, "CA_dn"));
        if (!target || !dn)
            return failure = "no such connection or number", 0;
        int call = (int)asInt((*target)["callid"]);
        int id = addLeg(call, (int)legsOf(call).size() + 1, dn, Connected, false, "cm_barge_in");
        (*leg(id))["referredby"] = iv(legId);
        return id;
    }
    case JoinCalls:
    {
        auto party = leg(num(p, "CA_party_of_connection_id"));
        if (!target || !party)
            return failure = "no such connection", 0;
        change(legId, "callid", asInt((*party)["callid"]));
        return legId;
    }
    case IntercomAnswer:
        if (!target)
            return failure = "no such connection", 0;
        answer(legId);
        return legId;
    case AttachData:
    {
        auto it = p->f.find("CA_dataset");
        if (!target || it == p->f.end() || !it->second.pending)
            return failure = "no such connection or data", 0;
        for (auto& v : it->second.pending->f)
            (*target)[v.first] = v.second;
        notifyLater("CONNECTION", legId, Updated);
        return legId;
    }
    case RegisterLine:
        if (!dnId(str(p, "CA_dn")))
            return failure = "unknown line " + str(p, "CA_dn"), 0;
        return -1;
    case Invoke:
    {
        auto cmd = str(p, ".CA_cmd");
        if (cmd == "reroute-to")
            return reroute(p, failure);
        if (cmd != "RecordCall")
            return failure = "unknown command " + cmd, 0;
        auto legs = legsOf(num(p, "CA_call_id"));
        if (legs.empty())
            return failure = "no such call", 0;
        for (int id : legs)
            if (auto r = leg(id))
            {
                (*r)["recordstate"] = Value{Value::Str, 0, str(p, "CA_record")};
                notifyLater("CONNECTION", id, Updated);
            }
        return legs.front();
    }
    }
    return failure = "unknown request", 0;
}

} // namespace

extern "C" {

void RegisterCallManagerListener(CallManagerCallback cb)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    callManager = cb;
}

void UnregisterCallManagerListener(CallManagerCallback cb)
{
    std::lock_guard<std::recursive_mutex> g(mu);
    if (callManager == cb)
        callManager = nullptr;
}

int32_t send_call_control_request(uint32_t request, void* data, const char* transactionID)
{
    std::unique_lock<std::recursive_mutex> lock(mu);
    auto cb = callManager;
    if (!connected || !cb)
        return 0;
    auto& p = O(data);
    std::string tid = transactionID ? transactionID : str(p, "CA_transaction_id");
    std::string failure;
    int legId = perform(request, p, failure);
    auto result = newList();
    result->f["CA_result"] = iv(legId ? 1 : -1);
    result->f["CA_reason"] = iv(legId ? 0 : 1);
    result->f["CA_result_text"] = Value{Value::Str, 0, legId ? "done" : failure};
    result->f["CA_active_connection_id"] = iv(legId > 0 ? legId : 0);
    result->f["CA_transaction_result_slot"] = iv(0);
    Box holder{result};
    dispatch(lock);
    PLH plh{&holder};
    cb(0, tid.c_str(), legId ? 1 : -1, 0, &plh);
    return 1;
}

const char* pbx_push_sbc(int sbcid, const char* data, int32_t update)
{
    std::unique_lock<std::recursive_mutex> lock(mu);
    auto rec = record("SBCRUNTIMEDATA", sbcid);
    if (!rec)
        return nullptr;
    (*rec)["pushed"] = Value{Value::Str, 0, data ? data : ""};
    notifyLater("SBCRUNTIMEDATA", sbcid, update ? Updated : Inserted);
    dispatch(lock);
    return "";
}

} // extern "C"
