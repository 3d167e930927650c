// Stand-in for the native configuration and call core `tcxpscom_native` (a host program this
// machine lacks). It keeps one in-memory record store of typed fields; exports.cpp, generated
// from the library's own DllImport declarations, maps every per-type entry point onto it.
#pragma once
#include <cstdint>
#include <map>
#include <memory>
#include <string>
#include <vector>

struct Obj;
using H = std::shared_ptr<Obj>;

struct Value
{
    enum Kind { None, Int, Str, Bin, StrArr, Ref } k = None;
    int64_t i = 0;            // Int, or the referenced ID for Ref
    std::string s;            // Str and Bin bytes, or the referenced class for Ref
    std::vector<std::string> arr;
    H pending;                // Ref to an object that gets its ID in the same batch
};

struct Obj
{
    std::string cls;
    int id = 0;
    std::string idField;      // parameter lists keep their ID in a field too
    std::map<std::string, Value> f;
    std::map<std::string, std::string> scratch;
    // Child lists set on this object (by the children's reference field): saved with it.
    std::map<std::string, std::pair<std::string, std::vector<H>>> lists;
};

struct PLH { void* h; };       // the library's ParamListHolder, marshalled by pointer

extern "C" {
void* rt_construct(const char* cls, PLH* from);
void* rt_by_id(const char* cls, int id);
void* rt_first_int(const char* cls, const char* field, int64_t v);
void* rt_first_str(const char* cls, const char* field, const char* v);
void** rt_all(const char* cls, int32_t* sz);
void** rt_select_int(const char* cls, const char* field, int64_t v, int32_t* sz);
void** rt_select_str(const char* cls, const char* field, const char* v, int32_t* sz);
void** rt_children(void* h, const char* childcls, const char* field, int32_t* sz);
void rt_set_children(void* h, void** data, int32_t n, const char* childcls, const char* field);
void rt_release_array(void* arr);
void rt_destruct(void* h);
int32_t rt_id(void* h);
int32_t rt_batch(void* list, void* h, int del, const char* table, const char* idField);
int32_t rt_refresh(void* h);
int32_t rt_reload(void* h, int id);
int32_t rt_batch_id(void* result, const char* cls);
int64_t rt_get_int(void* h, const char* field);
void rt_set_int(void* h, const char* field, int64_t v);
const char* rt_get_str(void* h, const char* field, int32_t* sz);
void rt_set_str(void* h, const char* field, const char* v);
void* rt_get_ref(void* h, const char* field);
void rt_set_ref(void* h, const char* field, void* other);
}
